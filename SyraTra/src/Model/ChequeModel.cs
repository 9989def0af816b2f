/*
 * Holds one cheque that belongs to a payment through IdPago, with its number, bank, amount and
 * date.
 */
using MeldeVio;
using System;

namespace SyraTra.Model
{
    public class ChequeModel
    {
        #region properties
        public long IdPago { get; set; }
        public string Numero { get; set; }
        public decimal IdBanco { get; set; }
        /// <summary>
        /// Valor is a double, so amounts are binary floating point rather than exact decimals.
        /// </summary>
        public double Valor { get; set; }
        public DateTime Fecha { get; set; }
        #endregion
    }
}
