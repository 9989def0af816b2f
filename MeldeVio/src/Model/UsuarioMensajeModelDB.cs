/*
 * Identifies a message recipient by mobile user id and display name.
 */
namespace MeldeVio.Model
{
    public class UsuarioMensajeModelDB
    {
        public string IdUsuarioMovil { get; set; }
        public string NombreUsuarioMovil { get; set; }
    }
}
