/*
 * A message with its sender name, send time and text, plus a list of recipient mobile users that
 * stays null until it is assigned.
 */
using System;
using System.Collections.Generic;

namespace MeldeVio.Model
{
    public class MensajeDB
    {
        public System.Int64 IdMensaje { get; set; }
        public string NombreWeb { get; set; }

        public DateTime FechaEnvio { get; set; }

        public List<UsuarioMensajeModelDB> listaUsuarioMensaje { get; set; }

        public string mensaje { get; set; }

    }
}
