namespace CymeRia.Models
{
    /// <summary>
    /// A cheque received with a payment; the controller converts each text value.
    /// </summary>
    public class Cheque
    {
        public string Numero { get; set; }

        public string IdBanco { get; set; }

        public string Valor { get; set; }

        public string Fecha { get; set; }
    }
}
