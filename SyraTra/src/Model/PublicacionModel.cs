/*
 * Pairs a publication code with its description, the kind of code that ProductoModel stores in
 * IdPublicacion.
 */
namespace SyraTra.Model
{
    public class PublicacionModel
    {
        public string IdPublicacion { get; set; }
        public string DePublicacion { get; set; }
    }
}
