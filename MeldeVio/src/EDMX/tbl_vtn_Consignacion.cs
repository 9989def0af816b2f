/*
 * Entity row linking a NumeroConsignacion to IdPago, with value, branch, bank, account, date and
 * device data.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Consignacion
    {
        public long Id { get; set; }
        public long IdPago { get; set; }
        public double Valor { get; set; }
        public string NumeroConsignacion { get; set; }
        public string IdSucursal { get; set; }
        public decimal IdBanco { get; set; }
        /// <summary>
        /// idCuenta is decimal? here, so an account may be absent.
        /// </summary>
        public decimal? idCuenta { get; set; }
        public Nullable<DateTime> FechaConsignacion { get; set; }
        public Nullable<DateTime> FechaEnviadoMovil { get; set; }
        public string idUsuarioMovil { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
    }
}
