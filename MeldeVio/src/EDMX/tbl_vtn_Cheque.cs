/*
 * Entity tying Numero to IdPago, with a decimal IdBanco, a double Valor and a required Fecha.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Cheque
    {
        public long IdPago { get; set; }
        public string Numero { get; set; }
        public decimal IdBanco { get; set; }
        public double Valor { get; set; }
        public DateTime Fecha { get; set; }
    }
}
