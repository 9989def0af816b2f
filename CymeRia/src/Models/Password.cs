/*
 * Carries a user name of up to 15 characters and old and new keys of up to 32, all three required
 * under DataAnnotations validation, so a 33-character newClave is rejected.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class Password
    {
        [DisplayName("usuario")]
        [Required(ErrorMessage = "El usuario es obligatorio")]
        [StringLength(15, ErrorMessage = "Ingrese un usuario válido")]
        public string usuario { get; set; }

        [DisplayName("oldClave")]
        [Required(ErrorMessage = "El oldClave es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un oldClave válido")]
        public string oldClave { get; set; }

        [DisplayName("newClave")]
        [Required(ErrorMessage = "El newClave es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un newClave válido")]
        public string newClave { get; set; }
    }
}
