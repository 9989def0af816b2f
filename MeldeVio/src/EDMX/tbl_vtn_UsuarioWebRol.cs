/*
 * Links IdUsuario to IdRole and exposes the role as a navigation property.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_UsuarioWebRol
    {
        public int IdUsuario { get; set; }
        public int IdRole { get; set; }
        public virtual tbl_vtn_Rol tbl_vtn_Rol { get; set; }
    }
}
