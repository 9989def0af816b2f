/*
 * Records one payment by a client: an optional IdFactura or IdRedotacion, invoice text, cash and
 * credited amounts, device times, a position and sync flags, with its cheque and deposit rows.
 */
using System;
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Pagos
    {
        public tbl_vtn_Pagos()
        {
            // Both sets start empty, so a payment with neither cheques nor deposits reads as an
            // empty collection, not null.
            this.tbl_vtn_Cheque = new HashSet<tbl_vtn_Cheque>();
            this.tbl_vtn_ConsignacionPago = new HashSet<tbl_vtn_ConsignacionPago>();
        }

        public long IdPago { get; set; }
        public Nullable<long> IdFactura { get; set; }
        public Nullable<long> IdRedotacion { get; set; }
        public string Factura { get; set; }
        /// <summary>
        /// Both amounts are nullable doubles, and Efectivo + ValorAbono is null if either side is
        /// null: 5000 + null gives null, not 5000. Use GetValueOrDefault() on each amount to get a
        /// total.
        /// </summary>
        public Nullable<double> Efectivo { get; set; }
        public Nullable<double> ValorAbono { get; set; }
        public string IdCliente { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        public bool RecibidoMovil { get; set; }
        public bool EnviadoServidor { get; set; }
        public Nullable<System.DateTime> FechaEnvioServidor { get; set; }
        public Nullable<System.DateTime> FechaInicioMovil { get; set; }
        public Nullable<System.DateTime> FechaFinMovil { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public string IdUsuarioMovil { get; set; }
        public string IdZonaVenta { get; set; }

        public virtual ICollection<tbl_vtn_Cheque> tbl_vtn_Cheque { get; set; }
        public virtual ICollection<tbl_vtn_ConsignacionPago> tbl_vtn_ConsignacionPago { get; set; }
        public virtual tbl_vtn_UsuarioMovil tbl_vtn_UsuarioMovil { get; set; }
    }
}
