/*
 * Row type returned by fnGetDevolucionResumenVtn5 in the context. Every column, including dates,
 * days, counts and totals, is a string, so callers must parse numbers and dates themselves.
 */
namespace MeldeVio.EDMX
{
    public partial class fnGetDevolucionResumenVtn5_Result
    {
        public string DeProducto { get; set; }
        public string FechaEntrega { get; set; }
        public string Dia { get; set; }
        public string cantidadDevuelta { get; set; }
        public string cantidadDespachada { get; set; }
        /// <summary>
        /// Per-route figures come as four fixed, numbered columns: here for clients, and below for
        /// visited clients.
        /// </summary>
        public string ClientesRuta1 { get; set; }
        public string ClientesRuta2 { get; set; }
        public string ClientesRuta3 { get; set; }
        public string ClientesRuta4 { get; set; }
        public string ClientesVisitadosRuta1 { get; set; }
        public string ClientesVisitadosRuta2 { get; set; }
        public string ClientesVisitadosRuta3 { get; set; }
        public string ClientesVisitadosRuta4 { get; set; }
        public string TotalCobros { get; set; }
        public string TotalDevuelta { get; set; }
        public string TotalDespachos { get; set; }
    }
}
