/*
 * Pairs the IdCentroDistribucion key with its CentroDistribucion text.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_CentroDistribucion
    {
        public string IdCentroDistribucion { get; set; }
        public string CentroDistribucion { get; set; }
    }
}
