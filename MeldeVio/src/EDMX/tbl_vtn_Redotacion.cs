/*
 * Holds one tbl_vtn_Redotacion row: client, observation, a double TotalVenta with its FechaVenta,
 * device times, GPS text and two send flags.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Redotacion
    {
        public long Id { get; set; }
        public string IdCliente { get; set; }
        public string Observacion { get; set; }
        public double TotalVenta { get; set; }
        /// <summary>
        /// FechaVenta is not nullable, so an unset value reads DateTime.MinValue.
        /// </summary>
        public DateTime FechaVenta { get; set; }
        public string IdUsuarioMovil { get; set; }
        public DateTime? FechaInicioMovil { get; set; }
        public DateTime? FechaFinMovil { get; set; }
        public DateTime? FechaRecepcionMovil { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public bool EnviadoServidor { get; set; }
        public bool EnviadoMovil { get; set; }
    }
}
