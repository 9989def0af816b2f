/*
 * Records one own-sales flash entry against an order. IdPedido is a long matching
 * tbl_vtn_Pedido.Id, and tbl_vtn_Pedido.tbl_vtn_FlashVentaPropio lists these entries back; the
 * entry also holds device times, position, sync flags and upload error details.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_FlashVentaPropio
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
        /// <summary>
        /// Defaults to false; the description stays null until a caller sets it.
        /// </summary>
        public bool ErrorSubida { get; set; }
        public string ErrorSubidaDescripcion { get; set; }

        public virtual tbl_vtn_UsuarioMovil tbl_vtn_UsuarioMovil { get; set; }
        public virtual tbl_vtn_Pedido tbl_vtn_Pedido { get; set; }
    }
}
