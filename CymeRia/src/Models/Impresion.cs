/*
 * Wraps a single required client code of at most 13 characters, checked through DataAnnotations
 * validation.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class Impresion
    {
        [DisplayName("CodigoCliente")]
        [Required(ErrorMessage = "El CodigoCliente es obligatorio")]
        [StringLength(13, ErrorMessage = "Ingrese un CodigoCliente válido")]
        public string CodigoCliente { get; set; }
    }
}
