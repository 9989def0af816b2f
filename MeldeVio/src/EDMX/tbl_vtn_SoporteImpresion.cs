/*
 * Holds an Id, Usuario, Cliente, an Impresion string and an optional Fecha.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_SoporteImpresion
    {
        public int Id { get; set; }
        public string Usuario { get; set; }
        public string Cliente { get; set; }
        public string Impresion { get; set; }
        public DateTime? Fecha { get; set; }
    }
}
