/*
 * Identifies a location by warehouse and distribution-center ids. Both are required and at most
 * four characters, so "0012" passes and "00123" fails DataAnnotations validation.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class Inventario
    {
        [DisplayName("idAlmacen")]
        [Required(ErrorMessage = "El idAlmacen es obligatorio")]
        [StringLength(4, ErrorMessage = "Ingrese un idAlmacen válido")]
        public string idAlmacen { get; set; }

        [DisplayName("idCentroDistribucion")]
        [Required(ErrorMessage = "El idCentroDistribucion es obligatorio")]
        [StringLength(4, ErrorMessage = "Ingrese un idCentroDistribucion válido")]
        public string idCentroDistribucion { get; set; }
    }
}
