/*
 * Holds one prospect client contact as strings, each limited by data-annotation attributes. The
 * attributes only take effect when a validator runs over the object, such as ASP.NET model binding
 * or Validator.TryValidateObject. RegularExpression counts a value as valid only when the pattern
 * matches the whole value, so ([0-9]+) means digits only, and it lets null or empty values pass,
 * which leaves emptiness to Required. StringLength sets an inclusive maximum and also passes null.
 * A second class wraps a list of these models together with a page count.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class ClienteProspectoModel
    {
        /// <summary>
        /// Optional because there is no Required, so null passes every check. When set, the value
        /// must be 1 to 10 letters or digits: AB12 passes and AB-12 fails on the hyphen.
        /// </summary>
        [DisplayName("IdContactoProspecto")]
        [StringLength(10, ErrorMessage = "El Id debe se menor a 10 caracteres.")]
        [RegularExpression("(^[A-Za-z0-9]+)",
        ErrorMessage = "Ingrese un Id valido")]
        public string IdContactoProspecto { get; set; }

        /// <summary>
        /// Has no attributes, so validation accepts any value here, including null.
        /// </summary>
        public string IdClienteProspecto { get; set; }

        /// <summary>
        /// Allows letters, spaces and the listed accented vowels, up to 100 characters. Any digit
        /// or punctuation makes the whole value fail, because the match must cover all of it.
        /// </summary>
        [DisplayName("NombreCliente")]
        [StringLength(100, ErrorMessage = "El Nombre Cliente debe se menor a 100 caracteres.")]
        [RegularExpression("(^[A-Z a-záéíóúÁÉÍÓÚ]+)",
        ErrorMessage = "Ingrese un Nombre Cliente valido")]
        [Required(ErrorMessage = "Nombre Cliente es requerido")]
        public string NombreCliente { get; set; }

        /// <summary>
        /// The class takes digits, spaces, letters, a hyphen and #, because a hyphen written right
        /// after the a-z range counts as a literal character, not a new range. A value containing a
        /// comma or a period fails.
        /// </summary>
        [DisplayName("DireccionCliente")]
        [StringLength(80, ErrorMessage = "El Direccion Cliente debe se menor a 80 caracteres.")]
        [RegularExpression("(^[0-9 A-Za-z-#]+)",
        ErrorMessage = "Ingrese un Direccion Cliente valido")]
        [Required(ErrorMessage = "Direccion Cliente es requerido")]
        public string DireccionCliente { get; set; }

        /// <summary>
        /// Allows only unaccented letters and spaces, up to 40 characters, so a city name with an
        /// accented vowel fails here even though NombreCliente accepts accents.
        /// </summary>
        [DisplayName("Ciudad")]
        [StringLength(40, ErrorMessage = "El Ciudad debe se menor a 40 caracteres.")]
        [RegularExpression("(^[A-Z a-z]+)",
        ErrorMessage = "Ingrese un Ciudad valido")]
        [Required(ErrorMessage = "Ciudad es requerido")]
        public string Ciudad { get; set; }

        /// <summary>
        /// Telefono1 and TelefonoMovil share this rule: 1 to 30 digits with no spaces, dashes or
        /// plus sign. A grouped number such as 555 1234 fails on the space.
        /// </summary>
        [DisplayName("Telefono")]
        [StringLength(30, ErrorMessage = "El Telefono debe se menor a 30 caracteres.")]
        [RegularExpression("([0-9]+)",
        ErrorMessage = "Ingrese un Telefono valido")]
        [Required(ErrorMessage = "Telefono es requerido")]
        public string Telefono1 { get; set; }

        [DisplayName("Telefono Movil")]
        [StringLength(30, ErrorMessage = "El Telefono Movil debe se menor a 30 caracteres.")]
        [RegularExpression("([0-9]+)",
        ErrorMessage = "Ingrese un Telefono Movil valido")]
        [Required(ErrorMessage = "Telefono Movil es requerido")]
        public string TelefonoMovil { get; set; }

        /// <summary>
        /// Digits only, at most 8 characters, so a date must be sent without separators. The
        /// attributes do not check that the digits form a real calendar date.
        /// </summary>
        [DisplayName("Fecha Contacto")]
        [StringLength(8, ErrorMessage = "El Fecha Contacto debe se menor a 8 caracteres.")]
        [RegularExpression("([0-9]+)",
        ErrorMessage = "Ingrese un Fecha Contacto valido")]
        [Required(ErrorMessage = "Fecha Contacto es requerido")]
        public string FechaContacto { get; set; }

        /// <summary>
        /// Up to 6 digits with no colons: 103000 passes and 10:30 fails on the colon.
        /// </summary>
        [DisplayName("Hora Contacto")]
        [StringLength(6, ErrorMessage = "El Hora Contacto debe se menor a 6 caracteres.")]
        [RegularExpression("([0-9]+)",
        ErrorMessage = "Ingrese un Hora Contacto valido")]
        [Required(ErrorMessage = "Hora Contacto es requerido")]
        public string HoraContacto { get; set; }

        /// <summary>
        /// Allows up to 400 characters of digits, letters, spaces and accented vowels. Any
        /// punctuation, including a period or a comma, rejects the whole text.
        /// </summary>
        [DisplayName("Observaciones")]
        [StringLength(400, ErrorMessage = "La Observacioneso debe se menor a 400 caracteres.")]
        [RegularExpression("([0-9 A-Za-záéíóúÁÉÍÓÚ]+)",
        ErrorMessage = "Ingrese una Observaciones valido")]
        [Required(ErrorMessage = "Observaciones es requerido")]
        public string Observaciones { get; set; }

        /// <summary>
        /// ZonaVenta, IdGrupoVendedor and IdOficinaVentas share one pattern of letters and digits
        /// with no spaces. They differ only in their limits of 6, 4 and 3 characters.
        /// </summary>
        [DisplayName("Zona Venta")]
        [StringLength(6, ErrorMessage = "La Zona Venta debe se menor a 6 caracteres.")]
        [RegularExpression("([0-9A-Za-z]+)",
        ErrorMessage = "Ingrese una Zona Venta valido")]
        [Required(ErrorMessage = "Zona Venta  es requerido")]
        public string ZonaVenta { get; set; }

        [DisplayName("Grupo Vendedor")]
        [StringLength(4, ErrorMessage = "La Grupo Vendedor debe se menor a 4 caracteres.")]
        [RegularExpression("([0-9A-Za-z]+)",
        ErrorMessage = "Ingrese una Grupo Vendedor valido")]
        [Required(ErrorMessage = "Grupo Vendedor es requerido")]
        public string IdGrupoVendedor { get; set; }

        [DisplayName("Oficina Ventas")]
        [StringLength(3, ErrorMessage = "La Oficina Ventas debe se menor a 3 caracteres.")]
        [RegularExpression("([0-9A-Za-z]+)",
        ErrorMessage = "Ingrese una Oficina Ventas valido")]
        [Required(ErrorMessage = "Oficina Ventas es requerido")]
        public string IdOficinaVentas { get; set; }

        /// <summary>
        /// The two descriptive fields after the codes also allow spaces, up to 50 characters each.
        /// </summary>
        [DisplayName("De Oficina Ventas")]
        [StringLength(50, ErrorMessage = "De Oficina Ventas debe se menor a 50 caracteres.")]
        [RegularExpression("([0-9 A-Za-z]+)",
        ErrorMessage = "Ingrese De Oficina Ventas valido")]
        [Required(ErrorMessage = "De Oficina Ventas es requerido")]
        public string DeOficinaVentas { get; set; }

        [DisplayName("De Grupo Vendedor")]
        [StringLength(50, ErrorMessage = "De Grupo Vendedor debe se menor a 50 caracteres.")]
        [RegularExpression("([0-9 A-Za-z]+)",
        ErrorMessage = "Ingrese De Grupo Vendedors valido")]
        [Required(ErrorMessage = "De Grupo Vendedor es requerido")]
        public string DeGrupoVendedor { get; set; }

        /// <summary>
        /// Optional in the same way as IdContactoProspecto: null passes, otherwise the value must
        /// be 1 to 10 letters or digits.
        /// </summary>
        [DisplayName("idUsuarioMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        [RegularExpression("(^[A-Za-z0-9]+)",
        ErrorMessage = "Solo se permiten letras y números")]
        public string idUsuarioMovil { get; set; }

        /// <summary>
        /// Optional and up to 120 characters. The pattern allows no spaces, so a multi-word comment
        /// fails validation while a null or empty one passes.
        /// </summary>
        [DisplayName("comentarioVisita")]
        [StringLength(120, ErrorMessage = "Ingrese un comentarioVisita válido")]
        [RegularExpression("(^[A-Za-z0-9]+)",
        ErrorMessage = "Solo se permiten letras y números")]
        public string comentarioVisita { get; set; }

        /// <summary>
        /// Required and up to 50 characters of digits, hyphens and periods. For example, -74.08
        /// passes, while a value using a comma as the decimal separator, such as 4,6, fails.
        /// </summary>
        [DisplayName("Latitud")]
        [Required(ErrorMessage = "La latitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese una latitud válida")]
        [RegularExpression("(^[0-9-.]+)",
        ErrorMessage = "Solo se permiten numérico")]
        public string latitud { get; set; }

        /// <summary>
        /// Follows the same rule as latitud.
        /// </summary>
        [DisplayName("Longitud")]
        [Required(ErrorMessage = "La longitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese una longitud válida")]
        [RegularExpression("(^[0-9-.]+)",
        ErrorMessage = "Solo se permiten numérico")]
        public string longitud { get; set; }


        /// <summary>
        /// Allows digits, hyphens and slashes only, up to 10 characters. A value in dd/mm/yyyy form
        /// is exactly 10 characters and passes; null passes because there is no Required.
        /// </summary>
        [DisplayName("fechaFinMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaFinMovil válido")]
        [RegularExpression("(^[0-9-/]*$)",
        ErrorMessage = "Solo fecha")]
        public string fechaFinMovil { get; set; }

        /// <summary>
        /// Follows the same rule as fechaFinMovil.
        /// </summary>
        [DisplayName("fechaRecepcionMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaRecepcionMovil válido")]
        [RegularExpression("(^[0-9-/]*$)",
        ErrorMessage = "Solo fecha")]
        public string fechaRecepcionMovil { get; set; }
    }

    /// <summary>
    /// Pairs a list of prospect clients with NumeroPaginas. Neither property is initialized, so
    /// ClientesProspecto stays null until it is assigned.
    /// </summary>
    public class RespuestaClientesProspecto
    {
        public List<ClienteProspectoModel> ClientesProspecto { get; set; }
        public int NumeroPaginas { get; set; }
    }
}
