/*
 * Validated request body for moving goods from an order and invoice to a destination client,
 * carrying the quantity, total, mobile start and end times, location and user. Every field is a
 * required string with a maximum length: Required rejects null, empty or whitespace values, while
 * StringLength only caps the size. Numbers and dates are not parsed at binding time.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class TransladoMercancia
    {
        [DisplayName("IdPedido")]
        [Required(ErrorMessage = "El idPedido es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un idPedido válido")]
        public string idPedido { get; set; }

        [DisplayName("IdFactura")]
        [Required(ErrorMessage = "El idFactura es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un idFactura válido")]
        public string idFactura { get; set; }

        /// <summary>
        /// clienteDestino uses the same 10-character cap as the client ids in the other models.
        /// </summary>
        [DisplayName("ClienteDestino")]
        [Required(ErrorMessage = "El clienteDestino es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un clienteDestino válido")]
        public string clienteDestino { get; set; }

        /// <summary>
        /// cantidadTraslado and total accept any text up to 32 characters, so "12.5" and "x" pass
        /// alike.
        /// </summary>
        [DisplayName("CantidadTraslado")]
        [Required(ErrorMessage = "El cantidadTraslado es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un cantidadTraslado válido")]
        public string cantidadTraslado { get; set; }

        [DisplayName("total")]
        [Required(ErrorMessage = "El total es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un total válido")]
        public string total { get; set; }

        /// <summary>
        /// Both mobile times allow 20 characters, twice the 10 allowed for Redotacion dates, so a
        /// date with time text fits here.
        /// </summary>
        [DisplayName("FechaInicioMovil")]
        [Required(ErrorMessage = "El fechaInicioMovil es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        public string fechaInicioMovil { get; set; }

        [DisplayName("FechaFinMovil")]
        [Required(ErrorMessage = "El fechaFinMovil es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        public string fechaFinMovil { get; set; }

        [DisplayName("Latitud")]
        [Required(ErrorMessage = "La latitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese una latitud válida")]
        public string latitud { get; set; }

        [DisplayName("Longitud")]
        [Required(ErrorMessage = "La longitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese una longitud válida")]
        public string longitud { get; set; }

        [DisplayName("IdUsuarioMovil")]
        [Required(ErrorMessage = "El idUsuarioMovil es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        public string idUsuarioMovil { get; set; }
    }
}
