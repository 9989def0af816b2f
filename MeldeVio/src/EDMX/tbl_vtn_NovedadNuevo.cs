/*
 * Records one reason reported on a new-client visit: the reason code, the visit and device times,
 * a position and the mobile user, linked to the client by the long IdClienteNuevo.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_NovedadNuevo
    {
        public long Id { get; set; }
        public string IdNovedad { get; set; }
        public System.DateTime FechaVisita { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public System.DateTime FechaInicioMovil { get; set; }
        public System.DateTime FechaFinMovil { get; set; }
        /// <summary>
        /// Unlike the bool flags in tbl_vtn_NoGestion, these are nullable, so each can be true,
        /// false or null; a test like RecibidoMovil == true treats null as not received.
        /// </summary>
        public Nullable<bool> RecibidoMovil { get; set; }
        public Nullable<bool> EnviadoServidor { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        public string IdUsuarioMovil { get; set; }
        public long IdClienteNuevo { get; set; }

        public virtual tbl_vtn_ClienteNuevo tbl_vtn_ClienteNuevo { get; set; }
        public virtual tbl_vtn_NovedadNoGestion tbl_vtn_NovedadNoGestion { get; set; }
        public virtual tbl_vtn_UsuarioMovil tbl_vtn_UsuarioMovil { get; set; }
    }
}
