/*
 * Holds one stock line: a product and media edition held in a given warehouse and distribution
 * centre, with the quantity available, unit price and optional publication date.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class InventarioModel
    {
        #region properties
        public string IdProducto { get; set; }
        public string DeProducto { get; set; }
        public string IdEdicionMedios { get; set; }
        public string IdAlmacen { get; set; }
        public string IdCentroDistribucion { get; set; }
        /// <summary>
        /// CantidadDisponible is a non-nullable int, so an unset quantity reads as 0, the same as
        /// no stock.
        /// </summary>
        public int  CantidadDisponible { get; set; }   
        public double Precio { get; set; }
        public string DeEdicionMedios { get; set; }
        public DateTime? FechaPublicacion { get; set; }
        #endregion
    }
}
