/*
 * A plain message record without validation attributes. The sender id is an int, the recipient id
 * is a string, and Id is a long.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class Mensaje
    {
        public int IdRemitente { get; set; }

        public string Texto { get; set; }

        public DateTime FechaEnvio { get; set; }

        public bool Leido { get; set; }

        public string IdDestinatario { get; set; }

        public long Id { get; set; }

        public string Remitente { get; set; }

    }
}
