/*
 * Holds one row of a delivery and returns summary per product and delivery day, with client and
 * visit counts for four routes and overall totals. Every field, counts included, is a string, so
 * any arithmetic or numeric sort needs parsing first.
 */
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class DevolucionResumen5
    {
        #region properties
        public string DeProducto { get; set; }
        public string FechaEntrega { get; set; }
        public string Dia { get; set; }
        public string cantidadDevuelta { get; set; }
        public string cantidadDespachada { get; set; }
        /// <summary>
        /// There are four fixed route slots. A fifth route would need new properties.
        /// </summary>
        public string ClientesRuta1 { get; set; }
        public string ClientesRuta2 { get; set; }
        public string ClientesRuta3 { get; set; }
        public string ClientesRuta4 { get; set; }
        public string ClientesVisitadosRuta1 { get; set; }
        public string ClientesVisitadosRuta2 { get; set; }
        public string ClientesVisitadosRuta3 { get; set; }
        public string ClientesVisitadosRuta4 { get; set; }
        /// <summary>
        /// These three totals are stored as given, not computed from the per-row quantities.
        /// </summary>
        public string TotalCobros { get; set; }
        public string TotalDevuelta { get; set; }
        public string TotalDespachos { get; set; }
        #endregion
    }
}
