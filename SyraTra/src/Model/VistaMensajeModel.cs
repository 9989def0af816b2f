/*
 * One message as displayed: sender id and name, recipient id, text, send time and read flag.
 */
using System;

namespace SyraTra.Model
{
    public class VistaMensajeModel
    {
        public int IdRemitente { get; set; }
        public string Mensaje { get; set; }
        public DateTime FechaEnvio { get; set; }
        public bool Leido { get; set; }
        public string IdDestinatario { get; set; }
        public long Id { get; set; }
        public string Remitente { get; set; }
    }
}
