/*
 * Holds a product with its publication and sector codes, a description and a decimal rate in
 * Tarifalva.
 */
namespace SyraTra.Model
{
    public class ProductoModel
    {
        public string IdProducto { get; set; }
        public string IdPublicacion { get; set; }
        public string IdSector { get; set; }
        public string DeProducto { get; set; }
        public decimal Tarifalva { get; set; }
    }
}
