/*
 * A plain result shape with no validation attributes. Fecha is a long, not a DateTime.
 */
namespace CymeRia.Models
{
    public class ImpresionResult
    {
        public string Impresion { get; set; }

        public string Cliente { get; set; }

        public string nombreDestinario { get; set; }

        public long Fecha { get; set; }
    }
}
