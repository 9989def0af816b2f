namespace CymeRia.Models
{
    /// <summary>
    /// The last consecutive number a seller's device used.
    /// </summary>
    public class Consecutivo
    {
        public string Usuario { get; set; }

        public string Contiguo { get; set; }
    }
}
