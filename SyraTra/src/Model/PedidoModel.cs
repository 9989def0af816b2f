/*
 * Holds one order line with its recipient, payer and sales structure codes, and the sales document
 * and position. It also carries the product and edition, the publication and delivery dates,
 * delivered, returned and adjusted quantities, price data and sync state.
 */
using System;


namespace SyraTra.Model
{
    public class PedidoModel
    {
        public long Id { get; set; }
        public string DestinatarioMercancia { get; set; }
        public string ResponsablePago { get; set; }
        public string IdOrganizacionVentas { get; set; }
        public string IdCanalDistribucion { get; set; }
        public string IdSector { get; set; }
        public string IdGrupoClientes { get; set; }
        public string IdGrupoVendedor { get; set; }
        public string IdOficinaVentas { get; set; }
        public string IdZonaVenta { get; set; }
        public string Contrato { get; set; }
        public string DocumentoVenta { get; set; }
        public decimal PosicionOrden { get; set; }
        public string IdTipoOrden { get; set; }
        public string IdPublicacion { get; set; }
        public string IdProducto { get; set; }
        public string IdEdicionMedios { get; set; }
        public System.DateTime FechaPublicacion { get; set; }
        public System.DateTime FechaEntrega { get; set; }
        public int IdTipoDia { get; set; }
        /// <summary>
        /// Quantities are decimals while ValorUnitario and PrecioVentaPublico are doubles, so C#
        /// requires an explicit conversion to combine them in arithmetic.
        /// </summary>
        public decimal CantidadEntregada { get; set; }
        public decimal CantidadDevuelta { get; set; }
        public decimal Ajustes { get; set; }
        public double ValorUnitario { get; set; }
        public string FacturaAsociada { get; set; }
        public Nullable<System.DateTime> FechaDescargaServidor { get; set; }
        public Nullable<bool> EnviadoMovil { get; set; }
        public Nullable<System.DateTime> FechaDescargaMovil { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        public Nullable<bool> RecibidoMovil { get; set; }
        public Nullable<System.DateTime> FechaProcesado { get; set; }
        public Nullable<bool> Procesado { get; set; }
        public Nullable<bool> EnviadoServidor { get; set; }
        public Nullable<decimal> CantidadTraslado { get; set; }
        /// <summary>
        /// IdFactura is a non-nullable long, so an order line with no invoice reads as 0, unlike
        /// FacturaAsociada, which stays null.
        /// </summary>
        public long IdFactura { get; set; }
        public Nullable<double> PrecioVentaPublico { get; set; }
        public string DescripcionImpresion { get; set; }
        public Nullable<decimal> Margen { get; set; }
        public Nullable<decimal> MargenComercial { get; set; }
        /// <summary>
        /// tiene_pos, Ean and Plu are nullable or reference types, so any order line may lack them.
        /// </summary>
        public Nullable<bool> tiene_pos { get; set; }
        public string Ean { get; set; }
        public Nullable<int> Plu { get; set; }
    }
}
