/*
 * Entity row with an int id, an optional IdSoporteImpresion and string fields for the total, user,
 * customer, business and device data.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_CabeceraNotaCobro
    {
        public int id { get; set; }
        public int? IdSoporteImpresion { get; set; }
        /// <summary>
        /// The total and the range and issue dates are text, unlike Fecha, so no numeric or date
        /// checks apply to them.
        /// </summary>
        public string TotalApagar { get; set; }
        public string Usuario { get; set; }
        public string Cliente { get; set; }
        public DateTime? Fecha { get; set; }
        public string NumeroNotaCobro { get; set; }
        public string Microaliado { get; set; }
        public string Rut { get; set; }
        public string ClienteNota { get; set; }
        public string IdCliente { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public string Negocio { get; set; }
        public string FechaDesde { get; set; }
        public string FechaHasta { get; set; }
        public string FechaExpedicion { get; set; }
        public string ImeiCelular { get; set; }
    }
}
