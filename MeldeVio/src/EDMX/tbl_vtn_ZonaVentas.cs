/*
 * Pairs IdZonaVenta with ZonaVenta; without an Equals override, equality is by reference.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_ZonaVentas
    {
        public string IdZonaVenta { get; set; }
        public string ZonaVenta { get; set; }
    }
}
