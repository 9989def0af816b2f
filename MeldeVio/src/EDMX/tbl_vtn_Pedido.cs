/*
 * Represents one order line for a client. It holds organization, channel, sector, group, office
 * and zone keys, the product and edition, publication and delivery dates, delivered, returned and
 * adjusted quantities, a unit value, and device and server sync state. Each string key has the
 * type of its lookup's string id, and those lookups list orders back. The constructor starts the
 * five child collections empty. tbl_vtn_pedidoarchivo repeats the first 35 scalar fields.
 */
using System;
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Pedido
    {
        public tbl_vtn_Pedido()
        {
            this.tbl_vtn_ControlAsistencia = new HashSet<tbl_vtn_ControlAsistencia>();
            this.tbl_vtn_FlashVentaPropio = new HashSet<tbl_vtn_FlashVentaPropio>();
            this.tbl_vtn_TrasladoMercancia = new HashSet<tbl_vtn_TrasladoMercancia>();
            this.tbl_vtn_VentaDevolucion = new HashSet<tbl_vtn_VentaDevolucion>();
            this.tbl_vtn_ventadevolucionFueraParametro = new HashSet<tbl_vtn_ventadevolucionFueraParametro>();
        }

        /// <summary>
        /// A long, matching tbl_vtn_FlashVentaPropio.IdPedido; tbl_vtn_pedidoarchivo uses the same
        /// type for its Id.
        /// </summary>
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
        /// <summary>
        /// Required dates: an order built without them reads DateTime.MinValue.
        /// </summary>
        public System.DateTime FechaPublicacion { get; set; }
        public System.DateTime FechaEntrega { get; set; }
        public int IdTipoDia { get; set; }
        /// <summary>
        /// Quantities are decimal while ValorUnitario is double, so a line total needs a cast: 10m
        /// delivered at 1500.0 gives (double)10m * 1500.0 = 15000.0. Multiplying a decimal by a
        /// double without a cast does not compile.
        /// </summary>
        public decimal CantidadEntregada { get; set; }
        public decimal CantidadDevuelta { get; set; }
        public decimal Ajustes { get; set; }
        public double ValorUnitario { get; set; }
        public string FacturaAsociada { get; set; }
        public Nullable<System.DateTime> FechaDescargaServidor { get; set; }
        /// <summary>
        /// These sync flags are nullable, so each has three states; a test such as EnviadoMovil ==
        /// true treats null like false.
        /// </summary>
        public Nullable<bool> EnviadoMovil { get; set; }
        public Nullable<System.DateTime> FechaDescargaMovil { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        public Nullable<bool> RecibidoMovil { get; set; }
        public Nullable<System.DateTime> FechaProcesado { get; set; }
        public Nullable<bool> Procesado { get; set; }
        public Nullable<bool> EnviadoServidor { get; set; }
        public Nullable<decimal> CantidadTraslado { get; set; }
        /// <summary>
        /// Not nullable, unlike tbl_vtn_Pagos.IdFactura, so every order carries a number, which is
        /// 0 when unset.
        /// </summary>
        public long IdFactura { get; set; }
        /// <summary>
        /// This field and the five after it have no counterpart in tbl_vtn_pedidoarchivo, so a
        /// field-by-field copy into that type drops them.
        /// </summary>
        public Nullable<double> PrecioVentaPublico { get; set; }
        public string DescripcionImpresion { get; set; }
        public Nullable<bool> tiene_pos { get; set; }
        public string Ean { get; set; }
        public Nullable<int> Plu { get; set; }
        public Nullable<decimal> ValorDevolucion { get; set; }

        public virtual tbl_vtn_CanalDistribucion tbl_vtn_CanalDistribucion { get; set; }
        public virtual ICollection<tbl_vtn_ControlAsistencia> tbl_vtn_ControlAsistencia { get; set; }
        public virtual ICollection<tbl_vtn_FlashVentaPropio> tbl_vtn_FlashVentaPropio { get; set; }
        public virtual tbl_vtn_GrupoClientes tbl_vtn_GrupoClientes { get; set; }
        public virtual tbl_vtn_GrupoVendedor tbl_vtn_GrupoVendedor { get; set; }
        public virtual tbl_vtn_OficinaVentas tbl_vtn_OficinaVentas { get; set; }
        public virtual tbl_vtn_OrganizacionVentas tbl_vtn_OrganizacionVentas { get; set; }
        public virtual tbl_vtn_Sector tbl_vtn_Sector { get; set; }
        public virtual tbl_vtn_TipoOrden tbl_vtn_TipoOrden { get; set; }
        public virtual tbl_vtn_ZonaVentas tbl_vtn_ZonaVentas { get; set; }
        public virtual ICollection<tbl_vtn_TrasladoMercancia> tbl_vtn_TrasladoMercancia { get; set; }
        public virtual ICollection<tbl_vtn_VentaDevolucion> tbl_vtn_VentaDevolucion { get; set; }
        public virtual ICollection<tbl_vtn_ventadevolucionFueraParametro> tbl_vtn_ventadevolucionFueraParametro { get; set; }
    }
}
