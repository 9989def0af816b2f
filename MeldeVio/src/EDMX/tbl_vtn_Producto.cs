/*
 * Holds product, publication and sector codes, DeProducto, and a decimal Tarifalva that reads 0
 * when unset.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Producto
    {
        public string IdProducto { get; set; }
        public string IdPublicacion { get; set; }
        public string IdSector { get; set; }
        public string DeProducto { get; set; }
        public decimal Tarifalva { get; set; }
    }
}
