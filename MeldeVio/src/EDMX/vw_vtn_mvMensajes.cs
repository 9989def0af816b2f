/*
 * Holds one message with sender id and name, text, FechaEnvio, a Leido flag and recipient;
 * IdRemitente is an int but IdDestinatario is a string.
 */
using System;

namespace MeldeVio.EDMX
{
    public class vw_vtn_mvMensajes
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
