/*
 * Records a client id with a three-character novelty code, the mobile user, timestamps and
 * coordinates, all as strings. idCliente, idNovedadNoGestion and idUsuarioMovil are required under
 * DataAnnotations validation. The rest may be null and are only length-capped.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class NoGestion
    {
        [DisplayName("idCliente")]
        [Required(ErrorMessage = "El idCliente es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un idCliente válido")]
        public string idCliente { get; set; }

        /// <summary>
        /// The novelty code allows at most three characters, so "A01" passes and "A012" fails with
        /// the "válido" message.
        /// </summary>
        [DisplayName("idNovedadNoGestion")]
        [Required(ErrorMessage = "El idNovedadNoGestion es obligatorio")]
        [StringLength(3, ErrorMessage = "Ingrese un idNovedadNoGestion válido")]
        public string idNovedadNoGestion { get; set; }

        [DisplayName("idUsuarioMovil")]
        [Required(ErrorMessage = "El idUsuarioMovil es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        public string idUsuarioMovil { get; set; }

        [DisplayName("fechaInicioMovil")]
        [StringLength(50, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        public string fechaInicioMovil { get; set; }

        [DisplayName("fechaFinMovil")]
        [StringLength(50, ErrorMessage = "Ingrese un fechaFinMovil válido")]
        public string fechaFinMovil { get; set; }

        [DisplayName("latitud")]
        [StringLength(50, ErrorMessage = "Ingrese un latitud válido")]
        public string latitud { get; set; }

        [DisplayName("longitud")]
        [StringLength(50, ErrorMessage = "Ingrese un longitud válido")]
        public string longitud { get; set; }

        /// <summary>
        /// Reception time allows 10 characters, while the start and end times allow 50.
        /// </summary>
        [DisplayName("fechaRecepcionMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaRecepcionMovil válido")]
        public string fechaRecepcionMovil { get; set; }
    }
}
