/*
 * Holds the header of a collection note: the note number, the user and client, the business and
 * contact details, and the period it covers. Only Fecha is a real date. FechaDesde, FechaHasta and
 * FechaExpedicion are strings, so comparing or sorting them by date needs parsing first.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class CabeceraNotaCobroModel
    {
        #region properties
        /// <summary>
        /// The key is a lowercase int, while other models here use long Id.
        /// </summary>
        public int id { get; set; }
        
        public Nullable<int> IdSoporteImpresion { get; set; }
        
        /// <summary>
        /// The amount due is stored as text, so it must be parsed before any arithmetic.
        /// </summary>
        public string TotalApagar { get; set; }
        
        public string Usuario { get; set; }
        
        public string Cliente { get; set; }
        
        public Nullable<System.DateTime> Fecha { get; set; }
        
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
        #endregion
    }
}
