/*
 * Holds one invoice for a payment responsible: its net value, payments, returns, balance and days
 * to due date, plus the timestamps and flags of its sync between server and mobile device.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class FacturaModel
    {
        #region properties
        public long id { get; set; }
        public string ResponsablePago { get; set; }
        public string Factura { get; set; }
        public DateTime FechaFactura { get; set; }
        /// <summary>
        /// Amounts are doubles. Saldo is stored, not computed from ValorNetoFactura, Pagos and
        /// Devolucion, so it only agrees with them if they are filled in together.
        /// </summary>
        public double ValorNetoFactura { get; set; }
        public double Pagos { get; set; }
        public double Devolucion { get; set; }
        public double Saldo { get; set; }
        /// <summary>
        /// DiasVencimiento is a decimal, unlike the double amounts.
        /// </summary>
        public decimal DiasVencimiento { get; set; }
        public Nullable<System.DateTime> FechaDescargaServidor { get; set; }
        public Nullable<bool> EnviadoMovil { get; set; }
        public Nullable<System.DateTime> FechaDescargaMovil { get; set; }
        /// <summary>
        /// The sync flags are nullable bools, so null means never set, as opposed to false.
        /// </summary>
        public Nullable<bool> EnviadoServidor { get; set; }
        public Nullable<System.DateTime> FechaEnvioServidor { get; set; }
        public Nullable<bool> RecibidoMovil { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        public Nullable<System.DateTime> FechaProcesado { get; set; }
        /// <summary>
        /// This nullable total sits next to the non-nullable Devolucion above, and the two are set
        /// apart from each other.
        /// </summary>
        public Nullable<double> TotalDevoluciones { get; set; }
        public Nullable<bool> ControlAsistencia { get; set; }
        #endregion
    }
}
