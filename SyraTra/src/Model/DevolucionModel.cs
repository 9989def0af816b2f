/*
 * Holds one return recorded against an order. It carries the returned quantity, the sheet and
 * receipt data, the price, payment, tax and discount amounts, and the device, position and sync
 * state of the capture, including an upload error flag with its description.
 */
using System;


namespace SyraTra.Model
{
    public class DevolucionModel
    {
        public long Id { get; set; }
        public long IdPedido { get; set; }
        public int CantidadDevuelta { get; set; }
        public string NumeroPlanilla { get; set; }
        public Nullable<System.DateTime> FechaRecibo { get; set; }
        /// <summary>
        /// NumeroRecibo is a nullable double, and the money fields are nullable longs, so those
        /// amounts have no fractional part; only Descuento is a decimal.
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
        public Boolean RecibidoMovil { get; set; }
        public bool ErrorSubida { get; set; }
        public string ErrorSubidaDescripcion { get; set; }
        public string IMEI { get; set; }
    }
}
