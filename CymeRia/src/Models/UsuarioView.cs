/*
 * Login input validated with data annotations: user, password and IMEI are required, with at most
 * 15, 32 and 50 characters.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class UsuarioView
    {
        [DisplayName("Usuario ")]
        [Required(ErrorMessage = "El Usuario es obligatorio")]
        [StringLength(15, ErrorMessage = "Ingrese un Usuario válido")]
        public string Usuario { get; set; }

        [DisplayName("Usuario ")]
        [Required(ErrorMessage = "El Usuario es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un Usuario válido")]
        public string Password { get; set; }

        [DisplayName("Usuario ")]
        [Required(ErrorMessage = "El Usuario es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese un Usuario válido")]
        public string IMEI { get; set; }

        /// <summary>
        /// Not marked Required, so null passes, but any value that is set may be at most one
        /// character long.
        /// </summary>
        [StringLength(1, ErrorMessage = "Ingrese un idFactura válido")]
        public string generarJet { get; set; }
    }
}
