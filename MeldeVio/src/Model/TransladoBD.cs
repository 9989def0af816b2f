/*
 * Carries an incoming stock transfer request entirely as strings, each constrained by
 * DataAnnotations so that a validator, such as model binding, can reject it before parsing. Every
 * field must be non-empty, within a maximum length, and made only of its listed characters. The
 * attributes take effect only when validation is actually run over the object. Numeric-looking
 * fields stay strings, so callers still convert them after validation.
 */
namespace MeldeVio.Model
{
    public class TransladoBD
    {
     
         /// <summary>
         /// Digits only, at most 32 characters. The pattern's * would accept an empty string, but
         /// Required already rejects empty and whitespace-only values.
         /// </summary>
         [System.ComponentModel.DisplayName("IdPedido")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "El idPedido es obligatorio")]
        [System.ComponentModel.DataAnnotations.StringLength(32, ErrorMessage = "Ingrese un idPedido válido")]
        [System.ComponentModel.DataAnnotations.RegularExpression("(^[0-9]*$)", ErrorMessage = "Solo se letras y números")]
        public string idPedido { get; set; }

          /// <summary>
          /// Letters and digits, up to 32 characters. RegularExpressionAttribute requires the match
          /// to cover the whole value, so "A12-3" fails on the hyphen.
          /// </summary>
          [System.ComponentModel.DisplayName("IdFactura")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "El idFactura es obligatorio")]
        [System.ComponentModel.DataAnnotations.StringLength(32, ErrorMessage = "Ingrese un idFactura válido")]
        [System.ComponentModel.DataAnnotations.RegularExpression("(^[A-Za-z0-9]*$)", ErrorMessage = "Solo se letras y números")]
        public string idFactura { get; set; }

          /// <summary>
          /// Same character rule as idFactura, but capped at 10 characters.
          /// </summary>
          [System.ComponentModel.DisplayName("ClienteDestino")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "El clienteDestino es obligatorio")]
        [System.ComponentModel.DataAnnotations.StringLength(10, ErrorMessage = "Ingrese un clienteDestino válido")]
         [System.ComponentModel.DataAnnotations.RegularExpression("(^[A-Za-z0-9]*$)", ErrorMessage = "Solo se letras y números")]
        public string clienteDestino { get; set; }

          /// <summary>
          /// This quantity and the total below are plain digit strings with no sign or decimal
          /// point, so "-5" and "10.5" both fail. The 32-character cap limits length, not
          /// magnitude, so converting the value to int can still overflow.
          /// </summary>
          [System.ComponentModel.DisplayName("CantidadTraslado")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "El cantidadTraslado es obligatorio")]
        [System.ComponentModel.DataAnnotations.StringLength(32, ErrorMessage = "Ingrese un cantidadTraslado válido")]
          [System.ComponentModel.DataAnnotations.RegularExpression("(^[0-9]*$)", ErrorMessage = "Solo números")]
        public string cantidadTraslado { get; set; }

        [System.ComponentModel.DisplayName("total")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "El total es obligatorio")]
        [System.ComponentModel.DataAnnotations.StringLength(32, ErrorMessage = "Ingrese un total válido")]
        [System.ComponentModel.DataAnnotations.RegularExpression("(^[0-9]*$)", ErrorMessage = "Solo números")]
        public string total { get; set; }

         /// <summary>
         /// The pattern has no trailing anchor, but the attribute still requires the whole value to
         /// match. Only digits, hyphens and slashes are allowed, so a value with a time part, which
         /// contains a space or colon, fails.
         /// </summary>
         [System.ComponentModel.DisplayName("FechaInicioMovil")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "El fechaInicioMovil es obligatorio")]
        [System.ComponentModel.DataAnnotations.StringLength(20, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"(^[0-9-/]+)", ErrorMessage = "Solo se permiten alfanumérico")]

        public string fechaInicioMovil { get; set; }

         [System.ComponentModel.DisplayName("FechaFinMovil")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "El fechaFinMovil es obligatorio")]
        [System.ComponentModel.DataAnnotations.StringLength(20, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"(^[0-9-/]+)", ErrorMessage = "Solo se permiten alfanumérico")]
        public string fechaFinMovil { get; set; }

         /// <summary>
         /// Digits, hyphens and dots, up to 50 characters: "-4.6097" passes and "4,61" fails on the
         /// comma. Character order is not checked, so "1-.-" also passes.
         /// </summary>
         [System.ComponentModel.DisplayName("Latitud")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "La latitud es obligatorio")]
        [System.ComponentModel.DataAnnotations.StringLength(50, ErrorMessage = "Ingrese una latitud válida")]
         [System.ComponentModel.DataAnnotations.RegularExpression(@"(^[0-9-.]+)", ErrorMessage = "Solo se permiten numérico")]

        public string latitud { get; set; }

         [System.ComponentModel.DisplayName("Longitud")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "La longitud es obligatorio")]
        [System.ComponentModel.DataAnnotations.StringLength(50, ErrorMessage = "Ingrese una longitud válida")]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"(^[0-9-.]+)", ErrorMessage = "Solo se permiten numérico")]
        public string longitud { get; set; }

         /// <summary>
         /// Digits only, at most 10 characters, the same short cap used for clienteDestino.
         /// </summary>
         [System.ComponentModel.DisplayName("IdUsuarioMovil")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "El idUsuarioMovil es obligatorio")]
        [System.ComponentModel.DataAnnotations.StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
         [System.ComponentModel.DataAnnotations.RegularExpression(@"(^[0-9]+)", ErrorMessage = "Solo se permiten numérico")]
        public string idUsuarioMovil { get; set; }
    }
}
