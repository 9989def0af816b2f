/*
 * One position sample of a mobile user, with coordinates held as text and an optional time.
 */
using System;

namespace SyraTra.Model
{
    public class TrackingModel
    {
        public long id { get; set; }
        public string usuarioMovil { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public DateTime? Fecha { get; set; }
    }
}
