/*
 * Mobile user status flags; only CambioClave is nullable, allowing an unknown state.
 */
namespace MeldeVio.Model
{
    public class EstadousuarioMovilDB
    {

        public bool Impresion { get; set; }

        public bool? CambioClave { get; set; }

        public bool Habilitado { get; set; }

        public string CedulaUsuario { get; set; }
    }
}
