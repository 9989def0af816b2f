/*
 * Holds a flat copy of an order line with the same 35 scalar fields as tbl_vtn_Pedido, in the same
 * order and with the same types, from Id through IdFactura. It has no navigation properties and no
 * constructor, so nothing links it to lookups or children. Moving data between the two types is a
 * field-by-field copy, and the last six fields of tbl_vtn_Pedido are left out.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_pedidoarchivo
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
        public decimal CantidadEntregada { get; set; }
        public decimal CantidadDevuelta { get; set; }
        public decimal Ajustes { get; set; }
        /// <summary>
        /// As in tbl_vtn_Pedido, ValorUnitario is a double beside decimal quantities, so arithmetic
        /// across them needs an explicit cast.
        /// </summary>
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
        /// A non-nullable long, so a row built without it holds 0.
        /// </summary>
        public long IdFactura { get; set; }
    }
}
