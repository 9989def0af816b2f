/*
 * Filter criteria for client queries: a date range held as text, a document and payer, lists of
 * sales office, seller group, zone, organization and channel ids, and paging by page number and
 * page size.
 */
using System.Collections.Generic;

namespace SyraTra.Model.Filtros
{
    public class FiltroClienteModel
    {
        public string FechaInicio { get; set; }
        public string FechaFin { get; set; }
        public string Documento { get; set; }
        public string ResponsablePago { get; set; }
        public List<string> IdOficinaVenta { get; set; }
        public List<string> IdGrupoVendedor { get; set; }
        public List<string> IdZonaVenta { get; set; }
        public List<string> IdOrganizacionVenta { get; set; }
        public List<string> IdCanalDistribucion { get; set; }
        public int PaginaActual { get; set; }
        public int RegistrosPagina { get; set; }
    }
}
