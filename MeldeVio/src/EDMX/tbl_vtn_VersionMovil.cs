/*
 * Holds one version string; as text, "10" sorts before "9".
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_VersionMovil
    {
        public string version { get; set; }
    }
}
