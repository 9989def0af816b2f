namespace CymeRia.Models
{
    /// <summary>
    /// A visit to a prospect, mapped by name onto ClienteProspectoModel; IdContactoProspecto names the prospect.
    /// </summary>
    public class ClienteProspecto
    {
        public string IdContactoProspecto { get; set; }

        public string idUsuarioMovil { get; set; }

        public string comentarioVisita { get; set; }

        public string latitud { get; set; }

        public string longitud { get; set; }

        public string fechaFinMovil { get; set; }

        public string fechaRecepcionMovil { get; set; }
    }
}
