/*
 * One print record: user, client, the printed content as text, and an optional date.
 */
using System;

namespace SyraTra.Model
{
    public class SoporteImpresionModel
    {
        public int Id { get; set; }
        public string Usuario { get; set; }
        public string Cliente { get; set; }
        public string Impresion { get; set; }
        public DateTime? Fecha { get; set; }
    }
}
