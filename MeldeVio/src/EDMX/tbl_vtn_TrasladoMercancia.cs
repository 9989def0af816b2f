/*
 * Holds one move of CantidadTraslado units from order IdPedido to ClienteDestino, with device
 * times, GPS text and send flags.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_TrasladoMercancia
    {
        public long Id { get; set; }
        public long IdPedido { get; set; }
        public string ClienteDestino { get; set; }
        public int CantidadTraslado { get; set; }
        public DateTime? FechaInicioMovil { get; set; }
        public DateTime? FechaFinMovil { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public string IdUsuarioMovil { get; set; }
        public DateTime? FechaTraslado { get; set; }
        /// <summary>
        /// Both flags are bool? here, while tbl_vtn_Redotacion uses plain bool, so code shared
        /// between them must handle null.
        /// </summary>
        public bool? EnviadoMovil { get; set; }
        public bool? EnviadoServidor { get; set; }
    }
}
