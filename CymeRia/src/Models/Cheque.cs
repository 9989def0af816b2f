namespace CymeRia.Models
{
    /// <summary>
    /// A cheque received with a payment; the controller converts the amount, the bank id and the date.
    /// </summary>
    public class Cheque
    {
        public string Numero { get; set; }

        public string IdBanco { get; set; }

        public string Valor { get; set; }

        public string Fecha { get; set; }
    }
}
