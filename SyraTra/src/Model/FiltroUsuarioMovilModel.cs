/*
 * Carries a mobile-user query's filters (user, role, sales office, group, zone) together with its
 * paging values: current page, page size and page count.
 */
using MeldeVio.EDMX;

namespace SyraTra.Model
{
    public  class FiltroUsuarioMovilModel
    {
        public string Usuario { get; set; }
        public int RolMovil { get; set; }
        public string OficinaVenta { get; set; }
        public string GrupoVendedor { get; set; }
        public string ZonaVenta { get; set; }
        public int PaginaActual { get; set; }
        public double NumeroPaginas { get; set; }
        public int RegistrosPagina { get; set; }
    }
}
