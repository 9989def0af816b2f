namespace CymeRia.Models
{
    /// <summary>
    /// A bank deposit received with a payment; the controller converts the amount, the bank and the account ids.
    /// </summary>
    public class ConsignacionPago
    {
        public string Valor { get; set; }

        public string NumeroConsignacion { get; set; }

        public string IdSucursal { get; set; }

        public string IdBanco { get; set; }

        public string idCuenta { get; set; }
    }
}
