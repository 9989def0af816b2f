/*
 * Defines a no-visit reason catalog entry. Its code is up to 3 letters or digits and its name is
 * up to 30 letters, digits or spaces.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class NovedadNoGestionModel
    {
        [DisplayName("IdNovedadNoGestion")]
        [StringLength(3, ErrorMessage = "El IdNovedadNoGestion debe tener como maximo 3 caracteres.")]
        [RegularExpression("(^[0-9A-Za-z]+)",
        ErrorMessage = "Ingrese un IdNovedadNoGestion valido")]
        public string IdNovedadNoGestion { get; set; }

        [DisplayName("NovedadNoGestion")]
        [StringLength(30, ErrorMessage = "El NovedadNoGestion debe tener como maximo 30 caracteres.")]
        [RegularExpression("(^[0-9 A-Za-z]+)",
        ErrorMessage = "Ingrese un NovedadNoGestion valido")]
        [Required(ErrorMessage = "NovedadNoGestion es requerido")]
        public string NovedadNoGestion { get; set; }

        /// <summary>
        /// As a non-nullable bool, this property always holds true or false and defaults to false,
        /// so Required is met whenever validation runs.
        /// </summary>
        [DisplayName("Habilitado")]
        [Required(ErrorMessage="Habilitado es requerido")]
        public bool Habilitado { get; set; }
    }
}
