/*
 * Holds filter criteria for a mobile-user report. Each list property holds several values for one
 * field, Estado is nullable so it can stay unset, and Historial is a plain true or false switch.
 */
using System.Collections.Generic;

namespace SyraTra.Model
{
    public class FiltroReporteUsuarioMovilModel
    {
        public IEnumerable<string> CedulaUsuario { get; set; }
        public IEnumerable<string> IdOficinaVenta { get; set; }
        public IEnumerable<string> IdGrupoVendedor { get; set; }
        public IEnumerable<string> IdZonaVenta { get; set; }
        public IEnumerable<string> IdOrganizacionVenta { get; set; }
        public IEnumerable<string> NumeroCelular { get; set; }
        public IEnumerable<string> IMEI { get; set; }
        public bool? Estado { get; set; }
        public bool Historial { get; set; }
    }
}
