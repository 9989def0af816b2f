/*
 * Pairs the IdCanalDistribucion key with its CanalDistribucion text.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_CanalDistribucion
    {
        public string IdCanalDistribucion { get; set; }
        public string CanalDistribucion { get; set; }
    }
}
