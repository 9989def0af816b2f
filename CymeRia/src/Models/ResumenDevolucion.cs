/*
 * A flat summary row of strings holding product, delivery date and day, returned and dispatched
 * quantities, per-route client and visited-client values for routes 1 to 4, and totals. It has no
 * validation attributes.
 */
namespace CymeRia.Models
{
    public class ResumenDevolucion
    {
        public string DeProducto { get; set; }

        public string FechaEntrega { get; set; }

        public string Dia { get; set; }

        public string cantidadDevuelta { get; set; }

        public string cantidadDespachada { get; set; }

        /// <summary>
        /// Routes are fixed at four numbered properties, so a fifth route would need new
        /// properties.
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
