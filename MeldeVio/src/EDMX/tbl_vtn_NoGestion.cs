/*
 * Records one no-visit report for a client: the reason code, the mobile user, device start and end
 * times, a position and sync flags. IdNovedadNoGestion is a string matching the key of
 * tbl_vtn_NovedadNoGestion, whose collection lists these rows back.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_NoGestion
    {
        public long Id { get; set; }
        public string IdCliente { get; set; }
        public string IdNovedadNoGestion { get; set; }
        public string IdUsuarioMovil { get; set; }
        public Nullable<System.DateTime> FechaInicioMovil { get; set; }
        public Nullable<System.DateTime> FechaFinMovil { get; set; }
        public Nullable<System.DateTime> FechaEnvioServidor { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        /// <summary>
        /// Plain bools default to false, so a new record counts as neither sent nor received.
        /// </summary>
        public bool EnviadoServidor { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        public bool RecibidoMovil { get; set; }

        public virtual tbl_vtn_NovedadNoGestion tbl_vtn_NovedadNoGestion { get; set; }
        public virtual tbl_vtn_UsuarioMovil tbl_vtn_UsuarioMovil { get; set; }
    }
}
