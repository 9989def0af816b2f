/*
 * Holds one attendance record tied to an order by IdPedido: the person's name and ID number, an
 * optional shortfall amount, the mobile user, and GPS coordinates kept as strings. Nullable
 * timestamps mark each step between the device and the server, and null means no time was recorded
 * for that step.
 */
using System;


namespace SyraTra.Model
{
    public class ControlAsistenciaModel
    {
        public long Id { get; set; }
        public long IdPedido { get; set; }
        public string Asistencia { get; set; }
        public Nullable<decimal> Faltante { get; set; }
        public string Nombre { get; set; }
        public string Apellido { get; set; }
        public string Cedula { get; set; }
        public string Observacion { get; set; }
        public string IdUsuarioMovil { get; set; }
        public Nullable<DateTime> FechaInicioMovil { get; set; }
        public Nullable<DateTime> FechaFinMovil { get; set; }
        public bool EnviadoServidor { get; set; }
        public Nullable<DateTime> FechaEnvioServidor { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public Nullable<DateTime> FechaProcesado { get; set; }
        public Nullable<DateTime> FechaRecepcionMovil { get; set; }
        public bool RecibidoMovil { get; set; }

        /// <summary>
        /// Both navigation properties are typed with entity classes from MeldeVio.EDMX, so the
        /// related order and mobile user objects can be reached directly, not only through IdPedido
        /// and IdUsuarioMovil.
        /// </summary>
        public virtual MeldeVio.EDMX.tbl_vtn_Pedido tbl_vtn_Pedido { get; set; }
        public virtual MeldeVio.EDMX.tbl_vtn_UsuarioMovil tbl_vtn_UsuarioMovil { get; set; }

    }
}
