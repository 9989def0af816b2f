/*
 * Shape of one payment note in a report: header data about the client, the business and the
 * issuing user, the print support id, and a Detalle list of DetalleNotaCobroModel lines.
 * TotalApagar and the FechaDesde, FechaHasta and FechaExpedicion values are held as text, while
 * Fecha is a nullable DateTime.
 */
using System;
using System.Collections.Generic;

namespace SyraTra.Model
{
    public class ReporteConsultaNotaCobroModel
    {
        public int id { get; set; }
        public int? IdSoporteImpresion { get; set; }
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
        /// <summary>
        /// Null unless something assigns it; the class does not create the list.
        /// </summary>
        public List<DetalleNotaCobroModel> Detalle { get; set; }
    }
}
