/*
 * Pairs a client group code with its name; MargenMicroaliadoModel keeps a list of these.
 */
namespace SyraTra.Model
{
    public class GrupoClienteModel
    {
        public string IdGrupoClientes { get; set; }
        public string GrupoClientes { get; set; }
    }
}
