/*
 * Holds one return against IdPedido: CantidadDevuelta, receipt and payment figures, device times,
 * GPS text, IMEI, and send, receive and upload-error markers.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_VentaDevolucion
    {
        public long Id { get; set; }
        public long IdPedido { get; set; }
        public int CantidadDevuelta { get; set; }
        public string NumeroPlanilla { get; set; }
        public Nullable<DateTime> FechaRecibo { get; set; }
        /// <summary>
        /// NumeroRecibo is double?, PrecioPuntoVenta, TotalPago and Iva are long?, and Descuento is
        /// decimal?, so arithmetic across them needs casts, and a null operand makes the whole
        /// lifted result null.
        /// </summary>
        public Nullable<double> NumeroRecibo { get; set; }
        public Nullable<long> PrecioPuntoVenta { get; set; }
        public Nullable<long> TotalPago { get; set; }
        public Nullable<long> Iva { get; set; }
        public Nullable<decimal> Descuento { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public string IdUsuarioMovil { get; set; }
        public Nullable<DateTime> FechaInicioMovil { get; set; }
        public Nullable<DateTime> FechaFinMovil { get; set; }
        public Nullable<DateTime> FechaEnvioServidor { get; set; }
        public bool EnviadoServidor { get; set; }
        public Nullable<DateTime> FechaRecepcionMovil { get; set; }
        public bool ErrorSubida { get; set; }
        public string ErrorSubidaDescripcion { get; set; }
        public string IMEI { get; set; }
        public bool RecibidoMovil { get; set; }
    }
}
