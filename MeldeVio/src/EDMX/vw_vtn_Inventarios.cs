/*
 * Holds stock per product, edition, warehouse and distribution centre: an int CantidadDisponible,
 * a double Precio and an optional FechaPublicacion.
 */
using System;

namespace MeldeVio.EDMX
{
    public class vw_vtn_Inventarios
    {
        public string IdProducto { get; set; }
        public string DeProducto { get; set; }
        public string IdEdicionMedios { get; set; }
        public string IdAlmacen { get; set; }
        public string IdCentroDistribucion { get; set; }
        public int CantidadDisponible { get; set; }
        public double Precio { get; set; }
        public string DeEdicionMedios { get; set; }
        public DateTime? FechaPublicacion { get; set; }
    }
}
