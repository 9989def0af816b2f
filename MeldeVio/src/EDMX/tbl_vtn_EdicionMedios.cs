/*
 * Pairs an IdEdicionMedios code with its DeEdicionMedios text, both plain strings.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_EdicionMedios
    {
        public string IdEdicionMedios { get; set; }
        public string DeEdicionMedios { get; set; }
    }
}
