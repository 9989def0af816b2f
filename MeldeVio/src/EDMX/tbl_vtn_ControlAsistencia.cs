/*
 * Holds one tbl_vtn_ControlAsistencia row: an IdPedido link, the person's Nombre, Apellido and
 * Cedula, an Observacion, device user and start and end times, Latitud and Longitud text, and send
 * and receive markers.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_ControlAsistencia
    {
        public long Id { get; set; }
        public long IdPedido { get; set; }
        public string Asistencia { get; set; }
        /// <summary>
        /// Faltante is nullable, so a missing value (null) stays distinct from a recorded 0.
        /// </summary>
        public Nullable<decimal> Faltante { get; set; }
        public string Nombre { get; set; }
        public string Apellido { get; set; }
        public string Cedula { get; set; }
        public string Observacion { get; set; }
        public string IdUsuarioMovil { get; set; }
        public Nullable<DateTime> FechaInicioMovil { get; set; }
        public Nullable<DateTime> FechaFinMovil { get; set; }
        /// <summary>
        /// Plain bools start false, so a new row reads as not sent and not received until these are
        /// set.
        /// </summary>
        public bool EnviadoServidor { get; set; }
        public Nullable<DateTime> FechaEnvioServidor { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public Nullable<DateTime> FechaProcesado { get; set; }
        public Nullable<DateTime> FechaRecepcionMovil { get; set; }
        public bool RecibidoMovil { get; set; }
    }
}
