/*
 * Holds the same payment fields as tbl_vtn_Consignacion, without Id, the dates or the device data,
 * and its idCuenta is a non-nullable decimal.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_ConsignacionPago
    {
        public long IdPago { get; set; }
        public double Valor { get; set; }
        public string NumeroConsignacion { get; set; }
        public string IdSucursal { get; set; }
        public decimal IdBanco { get; set; }
        public decimal idCuenta { get; set; }
    }
}
