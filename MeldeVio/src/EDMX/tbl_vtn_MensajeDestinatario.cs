/*
 * Marks one recipient of a message; IdMensaje matches tbl_vtn_Mensaje.Id, and Leido starts false
 * until set.
 */
namespace MeldeVio.EDMX
{
    public class tbl_vtn_MensajeDestinatario
    {
        public long IdMensaje { get; set; }
        public string IdDestinatario { get; set; }
        public bool Leido { get; set; }

        public virtual tbl_vtn_Mensaje tbl_vtn_Mensaje { get; set; }
        public virtual tbl_vtn_UsuarioMovil tbl_vtn_UsuarioMovil { get; set; }
    }
}
