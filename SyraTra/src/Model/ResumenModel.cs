/*
 * Report criteria for one mobile user and sales structure over a date range; the dates are
 * non-nullable and default to DateTime.MinValue.
 */
using System;

namespace SyraTra.Model
{
    public class ResumenModel
    {
        public DateTime fechaDesde { get; set; }
        public DateTime fechaHasta { get; set; }
        public string idUsuarioMovil { get; set; }
        public string idGrupoVenta { get; set; }
        public string idOficinaVenta { get; set; }
        public string idOrganizacionVenta { get; set; }
        public string idZonaVenta { get; set; }
    }
}
