/*
 * Checks a goods transfer request with DataAnnotations. Every property is a required string with a
 * maximum length and a character pattern, so quantities, totals, dates and coordinates all arrive
 * as text. RegularExpressionAttribute passes a value only when the match covers the whole string,
 * so patterns without a closing $ still reject any extra character. Required rejects null and
 * empty strings, which the patterns alone would let through. StringLength sets only a maximum, so
 * a single character can pass.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class TransladoMercanciaModel
    {
        /// <summary>
        /// Digits only, up to 32 characters; "A12" fails the pattern.
        /// </summary>
        [DisplayName("IdPedido")]
        [Required(ErrorMessage = "El idPedido es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un idPedido válido")]
        [RegularExpression(@"(^[0-9]*$)", ErrorMessage = "Solo se letras y números")]
        public string idPedido { get; set; }

        /// <summary>
        /// Letters and digits, up to 32 characters; a dash or a space fails.
        /// </summary>
        [DisplayName("IdFactura")]
        [Required(ErrorMessage = "El idFactura es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un idFactura válido")]
        [RegularExpression(@"(^[A-Za-z0-9]*$)", ErrorMessage = "Solo se letras y números")]
        public string idFactura { get; set; }

        /// <summary>
        /// Letters and digits, up to 10 characters; an eleven-character code fails the length
        /// check.
        /// </summary>
        [DisplayName("ClienteDestino")]
        [Required(ErrorMessage = "El clienteDestino es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un clienteDestino válido")]
        [RegularExpression(@"(^[A-Za-z0-9]*$)", ErrorMessage = "Solo se letras y números")]
        public string clienteDestino { get; set; }

        /// <summary>
        /// Digits only, so no sign or decimal point: "15" passes, while "-3" and "1.5" fail.
        /// </summary>
        [DisplayName("CantidadTraslado")]
        [Required(ErrorMessage = "El cantidadTraslado es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un cantidadTraslado válido")]
        [RegularExpression(@"(^[0-9]*$)", ErrorMessage = "Solo números")]
        public string cantidadTraslado { get; set; }

        /// <summary>
        /// Digits only, up to 32 characters; "1200" passes but "1200.50" and "1,200" fail.
        /// </summary>
        [DisplayName("total")]
        [Required(ErrorMessage = "El total es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un total válido")]
        [RegularExpression(@"(^[0-9]*$)", ErrorMessage = "Solo números")]
        public string total { get; set; }

        /// <summary>
        /// Up to 20 characters drawn only from digits, '-' and '/'. A value that also carries a
        /// time, with a space or ':', fails.
        /// </summary>
        [DisplayName("FechaInicioMovil")]
        [Required(ErrorMessage = "El fechaInicioMovil es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        [RegularExpression(@"(^[0-9-/]+)", ErrorMessage = "Solo se permiten alfanumérico")]
        public string fechaInicioMovil { get; set; }

        /// <summary>
        /// Same rules as fechaInicioMovil.
        /// </summary>
        [DisplayName("FechaFinMovil")]
        [Required(ErrorMessage = "El fechaFinMovil es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        [RegularExpression(@"(^[0-9-/]+)", ErrorMessage = "Solo se permiten alfanumérico")]
        public string fechaFinMovil { get; set; }

        /// <summary>
        /// Up to 50 characters of digits, '-' and '.', for example "-74.08".
        /// </summary>
        [DisplayName("Latitud")]
        [Required(ErrorMessage = "La latitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese una latitud válida")]
        [RegularExpression(@"(^[0-9-.]+)", ErrorMessage = "Solo se permiten numérico")]
        public string latitud { get; set; }

        /// <summary>
        /// Same rules as latitud.
        /// </summary>
        [DisplayName("Longitud")]
        [Required(ErrorMessage = "La longitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese una longitud válida")]
        [RegularExpression(@"(^[0-9-.]+)", ErrorMessage = "Solo se permiten numérico")]
        public string longitud { get; set; }

        /// <summary>
        /// Up to 10 characters, all of them digits.
        /// </summary>
        [DisplayName("IdUsuarioMovil")]
        [Required(ErrorMessage = "El idUsuarioMovil es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        [RegularExpression(@"(^[0-9]+)", ErrorMessage = "Solo se permiten numérico")]
        public string idUsuarioMovil { get; set; }
    }
}
