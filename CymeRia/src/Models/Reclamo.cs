/*
 * A plain record of seven string properties with no validation attributes, so any value, including
 * null, is accepted.
 */
namespace CymeRia.Models
{
    public class Reclamo
    {
        public string idContactoReclamo { get; set; }

        public string latitud { get; set; }

        public string longitud { get; set; }

        public string solucionReclamo { get; set; }

        public string fechaInicioMovil { get; set; }

        public string fechaFinMovil { get; set; }

        public string idUsuarioMovil { get; set; }
    }
}
