/*
 * Pairs IdPublicacion with its DePublicacion text, both plain strings.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Publicacion
    {
        public string IdPublicacion { get; set; }
        public string DePublicacion { get; set; }
    }
}
