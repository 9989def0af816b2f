/*
 * Holds one quota record as nine text properties, each marked required and length-capped with
 * DataAnnotations, so validation rejects a missing or too-long value with the Spanish message
 * given. Quantities, dates and coordinates are all strings, so these attributes check only
 * presence and maximum length, not numeric or date format.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class Cupo
    {
        [DisplayName("Contrato")]
        [Required(ErrorMessage = "El contrato es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un contrato válido")]
        public string contrato { get; set; }

        [DisplayName("IdEdicionMedios")]
        [Required(ErrorMessage = "El idEdicionMedios es obligatorio")]
        [StringLength(18, ErrorMessage = "Ingrese un idEdicionMedios válido")]
        public string idEdicionMedios { get; set; }

        [DisplayName("CantidadSugerida")]
        [Required(ErrorMessage = "El cantidadSugerida es obligatorio")]
        [StringLength(18, ErrorMessage = "Ingrese un cantidadSugerida válido")]
        public string cantidadSugerida { get; set; }

        [DisplayName("FechaInicioMovil")]
        [Required(ErrorMessage = "El fechaInicioMovil es obligatorio")]
        [StringLength(18, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        public string fechaInicioMovil { get; set; }

        [DisplayName("fechaFinMovil")]
        [Required(ErrorMessage = "El fechaFinMovil es obligatorio")]
        [StringLength(18, ErrorMessage = "Ingrese un fechaFinMovil válido")]
        public string fechaFinMovil { get; set; }

        [DisplayName("FechaAsignacionCupo")]
        [Required(ErrorMessage = "El fechaAsignacionCupo es obligatorio")]
        [StringLength(18, ErrorMessage = "Ingrese un fechaAsignacionCupo válido")]
        public string fechaAsignacionCupo { get; set; }

        [DisplayName("IdUsuarioMovil")]
        [Required(ErrorMessage = "El idUsuarioMovil es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        public string idUsuarioMovil { get; set; }

        [DisplayName("Latitud")]
        [Required(ErrorMessage = "El latitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese un latitud válido")]
        public string latitud { get; set; }

        [DisplayName("Longitud")]
        [Required(ErrorMessage = "El longitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese un longitud válido")]
        public string longitud { get; set; }
    }
}
