/*
 * Holds one position sample: usuarioMovil, Latitud and Longitud as text, and an optional Fecha.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Tracking
    {
        public long id { get; set; }
        public string usuarioMovil { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public DateTime? Fecha { get; set; }
    }
}
