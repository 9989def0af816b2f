/*
 * Holds one reason type for competitor sales reports, with a name, a description and an enabled
 * flag.
 */
namespace SyraTra.Model
{
    public class NovedadFlashCompetenciaModel
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public bool Habilitado { get; set; }

    }
}
