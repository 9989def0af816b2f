/*
 * Holds one line of a collection note: a product with its description, publication date, day type,
 * and dispatched and returned counts. Both counts are nullable, so a missing count stays distinct
 * from 0.
 */
using System;


namespace SyraTra.Model
{
    public class DetalleNotaCobroModel
    {
        public int id { get; set; }
        public Nullable<int> IdSoporteImpresion { get; set; }
        public string IdProducto { get; set; }
        public string ProductoDetalle { get; set; }
        public Nullable<System.DateTime> FechaPublicacion { get; set; }
        public string TipoDia { get; set; }
        public Nullable<int> Despacho { get; set; }
        public Nullable<int> Devuelto { get; set; }
        /// <summary>
        /// IdPedido is a nullable decimal here, while the other models in this namespace type it as
        /// long.
        /// </summary>
        public Nullable<decimal> IdPedido { get; set; }
        public bool EstadoEnvio { get; set; }
        public string DeEdicionMedios { get; set; }
    }
}
