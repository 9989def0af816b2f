/*
 * Pairs Id with Nombre; tbl_vtn_UsuarioMovil reaches it through IdRolMovil.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_RolMovil
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
    }
}
