/*
 * Holds one detail line: product and its detail text, FechaPublicacion, TipoDia, the Despacho and
 * Devuelto counts and a send marker.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_DetalleNotaCobro
    {
        public int id { get; set; }
        public Nullable<int> IdSoporteImpresion { get; set; }
        public string IdProducto { get; set; }
        public string ProductoDetalle { get; set; }
        public Nullable<DateTime> FechaPublicacion { get; set; }
        public string TipoDia { get; set; }
        public Nullable<int> Despacho { get; set; }
        public Nullable<int> Devuelto { get; set; }
        /// <summary>
        /// IdPedido is decimal? here, while tbl_vtn_ControlAsistencia uses long, so matching the
        /// two needs a conversion.
        /// </summary>
        public Nullable<decimal> IdPedido { get; set; }
        public bool EstadoEnvio { get; set; }
        public string DeEdicionMedios { get; set; }
    }
}
