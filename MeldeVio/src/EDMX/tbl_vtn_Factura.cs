/*
 * Holds an id, a double Saldo, a nullable TotalDevoluciones and nullable receive and send flags.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Factura
    {
        public long id { get; set; }
        public double Saldo { get; set; }
        public double? TotalDevoluciones { get; set; }
        public bool? RecibidoMovil { get; set; }
        public bool? EnviadoMovil { get; set; }
    }
}
