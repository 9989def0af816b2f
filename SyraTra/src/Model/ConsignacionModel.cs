/*
 * Holds one bank deposit tied to a payment through IdPago: the amount, deposit number, branch,
 * bank, optional account and deposit date, plus the mobile user, send date and coordinates that
 * came with it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class ConsignacionModel
    {
        #region properties
        public long Id { get; set; }
        public long IdPago { get; set; }
        /// <summary>
        /// The amount is a double, like the other payment amounts in these models.
        /// </summary>
        public double Valor { get; set; }
        public string NumeroConsignacion { get; set; }
        public string IdSucursal { get; set; }
        public decimal IdBanco { get; set; }
        /// <summary>
        /// Nullable here, unlike ConsignacionPagoModel.idCuenta.
        /// </summary>
        public decimal? idCuenta { get; set; }
        public Nullable<System.DateTime> FechaConsignacion { get; set; }
        public Nullable<System.DateTime> FechaEnviadoMovil { get; set; }
        public string idUsuarioMovil { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        #endregion
    }
}
