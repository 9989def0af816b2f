/*
 * Records one competitor flash-sale entry: a client, an event code, an optional product,
 * dispatched and pending counts, device and server times, a position and sync flags. IdNovedad is
 * an int matching tbl_vtn_NovedadFlashCompetencia.Id, and that type's collection lists these
 * entries back.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_FlashVentaCompetencia
    {
        public long Id { get; set; }
        public string IdCliente { get; set; }
        public int IdNovedad { get; set; }
        /// <summary>
        /// Nullable, so an entry may carry no product; when set it has the same int type as
        /// tbl_vtn_FlashProductoOficina.IdProducto.
        /// </summary>
        public Nullable<int> IdProducto { get; set; }
        public int CantidadDespachada { get; set; }
        public int CantidadPendiente { get; set; }
        public string IdUsuarioMovil { get; set; }
        public Nullable<System.DateTime> FechaInicioMovil { get; set; }
        public Nullable<System.DateTime> FechaFinMovil { get; set; }
        public Nullable<System.DateTime> FechaServidor { get; set; }
        /// <summary>
        /// Coordinates are kept as text, so nothing here checks that they parse or fall in a range.
        /// </summary>
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        public bool RecibidoMovil { get; set; }
        public Nullable<System.DateTime> FechaEnvioServidor { get; set; }
        public bool EnviadoServidor { get; set; }
        public Nullable<System.DateTime> FechaCirculacion { get; set; }

        public virtual tbl_vtn_NovedadFlashCompetencia tbl_vtn_NovedadFlashCompetencia { get; set; }
        public virtual tbl_vtn_ProdutoFlashCompetencia tbl_vtn_ProdutoFlashCompetencia { get; set; }
        public virtual tbl_vtn_UsuarioMovil tbl_vtn_UsuarioMovil { get; set; }
    }
}
