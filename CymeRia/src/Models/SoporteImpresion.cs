/*
 * Validated request body pairing a cliente and a usuario, each up to 50 characters, with the
 * impresion text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class SoporteImpresion
    {
        [DisplayName("cliente")]
        [Required(ErrorMessage = "El cliente es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese un cliente válido")]
        public string cliente { get; set; }

        [DisplayName("usuario")]
        [Required(ErrorMessage = "El usuario es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese un usuario válido")]
        public string usuario { get; set; }

        /// <summary>
        /// The 2,000,000,000 cap is larger than any .NET string can be, so in practice only
        /// Required limits impresion.
        /// </summary>
        [DisplayName("impresion")]
        [Required(ErrorMessage = "El impresion es obligatorio")]
        [StringLength(2000000000, ErrorMessage = "Ingrese un impresion válido")]
        public string impresion { get; set; }
    }
}
