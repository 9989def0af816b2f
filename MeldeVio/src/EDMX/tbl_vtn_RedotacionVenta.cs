/*
 * Holds one product line: IdRedotacion as a long, product and edition codes, Cantidad and a double
 * ValorUnitarioVenta.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_RedotacionVenta
    {
        public long Id { get; set; }
        public long IdRedotacion { get; set; }
        public string IdProducto { get; set; }
        public double ValorUnitarioVenta { get; set; }
        public int Cantidad { get; set; }
        public string IdEdicionMedios { get; set; }
    }
}
