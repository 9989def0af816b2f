/*
 * Response body for the endpoints: an Error flag plus message text, which may be null.
 */
namespace CymeRia.Models
{
    public class Respuesta 
    {
        public bool Error { get; set; }
        public string MensajeError { get; set; }
    }
}
