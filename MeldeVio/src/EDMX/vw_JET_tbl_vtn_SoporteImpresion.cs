/*
 * Holds Id, Impresion, Cliente, nombreDestinario and a long Fecha, unlike the DateTime? Fecha of
 * tbl_vtn_SoporteImpresion.
 */
using System;

namespace MeldeVio.EDMX
{
    public class vw_JET_tbl_vtn_SoporteImpresion
    {
        public int Id { get; set; }
        public string Impresion { get; set; }
        public string Cliente { get; set; }
        public string nombreDestinario { get; set; }
        public long Fecha { get; set; }
    }
}
