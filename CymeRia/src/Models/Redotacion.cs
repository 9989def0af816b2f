/*
 * Request model for a Redotacion record sent from the mobile app and checked by data annotations
 * during model binding. Every field is a string, including amounts, quantities, dates and
 * coordinates. Binding therefore enforces only presence and maximum length, and any numeric or
 * date parsing happens wherever the values are consumed.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class Redotacion
    {
        /// <summary>
        /// Required rejects null, empty and whitespace-only values, and StringLength sets only a
        /// maximum, so a value of 1 to 10 characters passes; the same pair of rules applies to
        /// every property below.
        /// </summary>
        [DisplayName("idCliente")]
        [Required(ErrorMessage = "El idCliente es obligatorio")]
        [StringLength(10,
            ErrorMessage = "Ingrese un idCliente válido")]
        public string idCliente { get; set; }

        [DisplayName("observacion")]
        [Required(ErrorMessage = "El idCliente es observacion")]
        [StringLength(120,
        ErrorMessage = "Ingrese un observacion válido")]
        public string observacion { get; set; }

        [DisplayName("totalVenta")]
        [Required(ErrorMessage = "El totalVenta es observacion")]
        [StringLength(32,
        ErrorMessage = "Ingrese un totalVenta válido")]
        public string totalVenta { get; set; }

        /// <summary>
        /// Ten characters is the same cap as idCliente and idUsuarioMovil, so a date with any time
        /// text appended exceeds it, unlike the 20-character dates in the other models.
        /// </summary>
        [DisplayName("fechaVenta")]
        [Required(ErrorMessage = "El fechaVenta es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaVenta válido")]
        public string fechaVenta { get; set; }

        [DisplayName("IdUsuarioMovil")]
        [Required(ErrorMessage = "El idUsuarioMovil es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        public string idUsuarioMovil { get; set; }

        [DisplayName("Latitud")]
        [Required(ErrorMessage = "La latitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese una latitud válida")]
        public string latitud { get; set; }

        [DisplayName("Longitud")]
        [Required(ErrorMessage = "La longitud es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese una longitud válida")]
        public string longitud { get; set; }

        [DisplayName("idProducto")]
        [Required(ErrorMessage = "La idProducto es obligatorio")]
        [StringLength(18, ErrorMessage = "Ingrese una idProducto válida")]
        public string idProducto { get; set; }

        /// <summary>
        /// valorUnitarioVenta, cantidad and totalVenta are free text of up to 32 characters, so a
        /// value like "abc" passes validation.
        /// </summary>
        [DisplayName("valorUnitarioVenta")]
        [Required(ErrorMessage = "El valorUnitarioVenta es observacion")]
        [StringLength(32,
        ErrorMessage = "Ingrese un valorUnitarioVenta válido")]
        public string valorUnitarioVenta { get; set; }

        [DisplayName("cantidad")]
        [Required(ErrorMessage = "El cantidad es observacion")]
        [StringLength(32,
        ErrorMessage = "Ingrese un cantidad válido")]
        public string cantidad { get; set; }

        /// <summary>
        /// idEdicionMedios shares the 18-character cap of idProducto.
        /// </summary>
        [DisplayName("idEdicionMedios")]
        [Required(ErrorMessage = "El idEdicionMedios es observacion")]
        [StringLength(18,
        ErrorMessage = "Ingrese un idEdicionMedios válido")]
        public string idEdicionMedios { get; set; }

        [DisplayName("fechaFinMovil")]
        [Required(ErrorMessage = "El fechaFinMovil es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaFinMovil válido")]
        public string fechaFinMovil { get; set; }

        [DisplayName("fechaInicioMovil")]
        [Required(ErrorMessage = "El fechaInicioMovil es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        public string fechaInicioMovil { get; set; }
    }
}
