/*
 * Holds a per-order record that pairs an order id with a pending value, plus optional mobile user,
 * timestamps and coordinates, all as strings. Only idPedido and pendiente are required under
 * DataAnnotations validation. The other six may be null and are checked only for length.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class FlashVentaPropio
    {
        [DisplayName("idPedido")]
        [Required(ErrorMessage = "El idPedido es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un idPedido válido")]
        public string idPedido { get; set; }

        /// <summary>
        /// pendiente is text of up to 32 characters, and no attribute requires it to be numeric.
        /// </summary>
        [DisplayName("pendiente")]
        [Required(ErrorMessage = "El pendiente es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un pendiente válido")]
        public string pendiente { get; set; }

        [DisplayName("idUsuarioMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        public string idUsuarioMovil { get; set; }

        [DisplayName("fechaInicioMovil")]
        [StringLength(50, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        public string fechaInicioMovil { get; set; }

        [DisplayName("fechaFinMovil")]
        [StringLength(50, ErrorMessage = "Ingrese un fechaFinMovil válido")]
        public string fechaFinMovil { get; set; }

        [DisplayName("latitud")]
        [StringLength(50, ErrorMessage = "Ingrese un latitud válido")]
        public string latitud { get; set; }

        [DisplayName("longitud")]
        [StringLength(50, ErrorMessage = "Ingrese un longitud válido")]
        public string longitud { get; set; }

        /// <summary>
        /// Reception time is capped at 10 characters, tighter than the 50 allowed for the start and
        /// end times.
        /// </summary>
        [DisplayName("fechaRecepcionMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaRecepcionMovil válido")]
        public string fechaRecepcionMovil { get; set; }
    }
}
