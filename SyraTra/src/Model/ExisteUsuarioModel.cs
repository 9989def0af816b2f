/*
 * Carries login input for a user check. It holds a username of up to 15 letters or digits, a
 * password of up to 32 characters with no pattern, and a required IMEI.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class ExisteUsuarioModel
    {
        [DisplayName("Usuario ")]
        [Required(ErrorMessage = "El Usuario es obligatorio")]
        [StringLength(15, ErrorMessage = "Ingrese un Usuario válido")]
        [RegularExpression("(^[A-Za-z0-9]*$)",
        ErrorMessage = "Solo se letras y números")]
        public string Usuario { get; set; }

        [DisplayName("Usuario ")]
        [Required(ErrorMessage = "El Usuario es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un Usuario válido")]
        public string Password { get; set; }

        /// <summary>
        /// IMEI must be 1 to 50 digits; an empty value fails Required.
        /// </summary>
        [DisplayName("Usuario ")]
        [Required(ErrorMessage = "El Usuario es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese un Usuario válido")]
        [RegularExpression("(^[0-9]*$)",
        ErrorMessage = "Solo se letras y números")]
        public string IMEI { get; set; }
        /// <summary>
        /// Hash has no attributes, so validation leaves it unchecked.
        /// </summary>
        public string Hash { get; set; }
    }
}
