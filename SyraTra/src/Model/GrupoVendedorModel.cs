/*
 * Pairs a seller group code with its name, the kind of code that other models store as
 * IdGrupoVendedor.
 */
namespace SyraTra.Model
{
    public class GrupoVendedorModel
    {
        public string IdGrupoVendedor { get; set; }
        public string GrupoVendedor { get; set; }
    }
}
