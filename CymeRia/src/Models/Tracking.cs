/*
 * Location ping from a mobile user, holding time text, a user id and coordinates, all required
 * strings with maximum lengths enforced during model binding.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class Tracking
    {
        [DisplayName("fecha")]
        [Required(ErrorMessage = "El fecha es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese un fecha válido")]
        public string fecha { get; set; }

        [DisplayName("IdUsuarioMovil")]
        [Required(ErrorMessage = "El idUsuarioMovil es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        public string idUsuarioMovil { get; set; }

        /// <summary>
        /// Coordinates are kept as text of up to 50 characters, and nothing here checks that they
        /// parse as numbers or fall within range.
        /// </summary>
        [DisplayName("Latitud")]
        [Required(ErrorMessage = "La latitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese una latitud válida")]
        public string latitud { get; set; }

        [DisplayName("Longitud")]
        [Required(ErrorMessage = "La longitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese una longitud válida")]
        public string longitud { get; set; }
    }
}
