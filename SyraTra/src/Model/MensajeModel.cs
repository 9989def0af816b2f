/*
 * Holds a message sent from the web side with its sender name, send time, text and the list of
 * mobile users it targets. UsuarioMensajeView and UsuarioMensajeModel declare the same two
 * properties.
 */
using System;
using System.Collections.Generic;

namespace SyraTra.Model
{
    public class UsuarioMensajeView
    {
        public string IdUsuarioMovil { get; set; }
        public string NombreUsuarioMovil { get; set; }

    }
    public class MensajeModel
    {
        public long IdMensaje { get; set; }
        public string NombreWeb { get; set; }
        public DateTime FechaEnvio { get; set; }
        public List<UsuarioMensajeModel> listaUsuarioMensaje { get; set; }
        public string mensaje { get; set; }

    }
    public class UsuarioMensajeModel
    {
        public string IdUsuarioMovil { get; set; }
        public string NombreUsuarioMovil { get; set; }
    }
}
