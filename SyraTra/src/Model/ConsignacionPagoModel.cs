/*
 * Holds the deposit fields carried inside a payment: the amount, number, branch, bank and account.
 * It has no dates, user or location.
 */
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class ConsignacionPagoModel
    {
        #region properties
        public long IdPago { get; set; }
        public double Valor { get; set; }
        public string NumeroConsignacion { get; set; }
        public string IdSucursal { get; set; }
        public decimal IdBanco { get; set; }
        /// <summary>
        /// idCuenta is a non-nullable decimal here, so an account that is not given reads as 0.
        /// </summary>
        public decimal idCuenta { get; set; }
        #endregion
    }
}
