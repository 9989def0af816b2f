/*
 * Holds one print entry with its id, print text, client and recipient name. Fecha is held as a
 * long, not a DateTime, so any conversion must happen wherever it is read.
 */
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class ImpresionModel
    {
        #region properties
        public int Id { get; set; }
        public string Impresion { get; set; }
        public string Cliente { get; set; }
        public string nombreDestinario { get; set; }
        public long Fecha { get; set; }
        #endregion
    }
}
