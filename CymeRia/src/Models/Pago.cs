/*
 * Describes a client payment with invoice and redotación ids, cash and partial-payment amounts,
 * mobile timestamps, coordinates, a sales zone and lists of cheques and consignments. Client,
 * start and end times, coordinates, user and zone are required under DataAnnotations validation.
 * Invoice ids, amounts and reception time may be null. The two lists carry no attributes, so
 * nothing here requires them to exist or to hold any entry.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace CymeRia.Models
{
    public class Pago
    {
        /// <summary>
        /// IdFactura and IdRedotacion are both optional, so as far as these attributes go, a
        /// payment may reference either one, both or neither.
        /// </summary>
        [DisplayName("Factura")]
        [StringLength(32, ErrorMessage = "Ingrese un Factura válido")]
        public string IdFactura { get; set; }

        [DisplayName("Redotacion")]
        [StringLength(32, ErrorMessage = "Ingrese un Redotacion válido")]
        public string IdRedotacion { get; set; }

        /// <summary>
        /// Factura is a separate property from IdFactura and has a 10-character cap instead of 32.
        /// </summary>
        [DisplayName("Factura")]
        [StringLength(10, ErrorMessage = "Ingrese un Factura válido")]
        public string Factura { get; set; }

        [DisplayName("Efectivo")]
        [StringLength(32, ErrorMessage = "Ingrese un Efectivo válido")]
        public string Efectivo { get; set; }

        [DisplayName("ValorAbono")]
        [StringLength(32, ErrorMessage = "Ingrese un ValorAbono válido")]
        public string ValorAbono { get; set; }

        [DisplayName("Cliente")]
        [Required(ErrorMessage = "El Cliente es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un Cliente válido")]
        public string IdCliente { get; set; }

        [DisplayName("FechaRecepcionMovil")]
        [StringLength(18, ErrorMessage = "Ingrese un FechaRecepcionMovil válido")]
        public string FechaRecepcionMovil { get; set; }

        [DisplayName("FechaInicioMovil")]
        [Required(ErrorMessage = "El FechaInicioMovil es obligatorio")]
        [StringLength(18, ErrorMessage = "Ingrese un FechaInicioMovil válido")]
        public string FechaInicioMovil { get; set; }

        [DisplayName("FechaFinMovil")]
        [Required(ErrorMessage = "El FechaFinMovil es obligatorio")]
        [StringLength(18, ErrorMessage = "Ingrese un FechaFinMovil válido")]
        public string FechaFinMovil { get; set; }

        [DisplayName("Latitud")]
        [Required(ErrorMessage = "El latitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese un latitud válido")]
        public string Latitud { get; set; }

        [DisplayName("Longitud")]
        [Required(ErrorMessage = "El longitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese un longitud válido")]
        public string Longitud { get; set; }

        [DisplayName("IdUsuarioMovil")]
        [Required(ErrorMessage = "El idUsuarioMovil es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        public string IdUsuarioMovil { get; set; }

        /// <summary>
        /// The zone id is required and at most six characters, the shortest cap in the class.
        /// </summary>
        [DisplayName("IdZonaVenta")]
        [Required(ErrorMessage = "El IdZonaVenta es obligatorio")]
        [StringLength(6, ErrorMessage = "Ingrese un IdZonaVenta válido")]
        public string IdZonaVenta { get; set; }

        /// <summary>
        /// A null list and an empty list both pass validation.
        /// </summary>
        public List<Cheque> ListaCheque { get; set; }

        public List<ConsignacionPago> ListaConsignacion { get; set; }
    }
}
