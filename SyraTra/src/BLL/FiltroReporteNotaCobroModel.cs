/*
 * Carries optional report filter criteria: nullable publication and print date ranges, plus lists
 * of user IDs (CedulaUsuario) and goods recipients.
 */
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class FiltroReporteNotaCobroModel
    {
        public DateTime? FechaInicioPublicacion { get; set; }
        public DateTime? FechaFinPublicacion { get; set; }
        public List<string> CedulaUsuario { get; set; }
        public List<string> DestinatarioMercancia { get; set; }
        public DateTime? FechaInicioImpresion { get; set; }
        public DateTime? FechaFinImpresion { get; set; }
    }
}
