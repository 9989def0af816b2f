/*
 * Holds one message: a long id, an integer sender id, the text and a required send time, with the
 * sending web user and the recipient rows. tbl_vtn_MensajeDestinatario.IdMensaje is a long
 * matching Id.
 */
using System;
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Mensaje
    {
        public tbl_vtn_Mensaje()
        {
            this.tbl_vtn_MensajeDestinatario = new HashSet<tbl_vtn_MensajeDestinatario>();
        }

        public long Id { get; set; }
        public int IdRemitente { get; set; }
        public string Mensaje { get; set; }
        public System.DateTime FechaEnvio { get; set; }

        public virtual tbl_vtn_UsuarioWeb tbl_vtn_UsuarioWeb { get; set; }
        public virtual ICollection<tbl_vtn_MensajeDestinatario> tbl_vtn_MensajeDestinatario { get; set; }
    }
}
