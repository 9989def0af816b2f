/*
 * Filter criteria for user queries by user name, role, sales office, seller group, zone and payer,
 * with paging fields; NumeroPaginas is a double here.
 */
namespace SyraTra.Model.Filtros
{
    public class FiltroUsuarioModel
    {
        public string Usuario { get; set; }
        public int IdRol { get; set; }
        public string IdOficinaVenta { get; set; }
        public string IdGrupoVendedor { get; set; }
        public string IdZonaVenta { get; set; }
        public string ResponsablePago { get; set; }
        public int PaginaActual { get; set; }
        public double NumeroPaginas { get; set; }
        public int RegistrosPagina { get; set; }
    }
}
