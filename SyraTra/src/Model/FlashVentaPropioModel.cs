/*
 * Holds one own-sales report linked to an order by IdPedido with a pending count. ErrorSubida and
 * its description sit beside the flags for sending to the server and receipt from the device.
 */
using System;


namespace SyraTra.Model
{
    public class FlashVentaPropioModel
    {
        public long Id { get; set; }
        public long IdPedido { get; set; }
        public int Pendiente { get; set; }
        public string IdUsuarioMovil { get; set; }
        public Nullable<System.DateTime> FechaInicioMovil { get; set; }
        public Nullable<System.DateTime> FechaFinMovil { get; set; }
        public Nullable<System.DateTime> FechaEnvioServidor { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public bool EnviadoServidor { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        public bool RecibidoMovil { get; set; }
        public bool ErrorSubida { get; set; }
        public string ErrorSubidaDescripcion { get; set; }
    }
}
