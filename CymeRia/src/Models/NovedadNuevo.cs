/*
 * Describes a novelty tied to a new client's visit, with mobile user, timestamps and coordinates,
 * all as strings. Six properties are required: novelty id, new client id, visit date, user and
 * both mobile timestamps. The coordinates and reception time are optional and only length-capped
 * under DataAnnotations validation.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class NovedadNuevo
    {
        /// <summary>
        /// This uses the same three-character limit as idNovedadNoGestion in NoGestion, so longer
        /// codes fail here too.
        /// </summary>
        [DisplayName("idNovedad")]
        [Required(ErrorMessage = "El idNovedad es obligatorio")]
        [StringLength(3, ErrorMessage = "Ingrese un idNovedad válido")]
        public string idNovedad { get; set; }

        [DisplayName("idClienteNuevo")]
        [Required(ErrorMessage = "El idClienteNuevo es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un idClienteNuevo válido")]
        public string idClienteNuevo { get; set; }

        /// <summary>
        /// The visit date is required text of up to 32 characters, and its format is not checked.
        /// </summary>
        [DisplayName("fechaVisita")]
        [Required(ErrorMessage = "El fechaVisita es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un fechaVisita válido")]
        public string fechaVisita { get; set; }

        [DisplayName("idUsuarioMovil")]
        [Required(ErrorMessage = "El idUsuarioMovil es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        public string idUsuarioMovil { get; set; }

        [DisplayName("fechaInicioMovil")]
        [Required(ErrorMessage = "El fechaInicioMovil es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        public string fechaInicioMovil { get; set; }

        [DisplayName("fechaFinMovil")]
        [Required(ErrorMessage = "El fechaFinMovil es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un fechaFinMovil válido")]
        public string fechaFinMovil { get; set; }

        [DisplayName("latitud")]
        [StringLength(50, ErrorMessage = "Ingrese un latitud válido")]
        public string latitud { get; set; }

        [DisplayName("longitud")]
        [StringLength(50, ErrorMessage = "Ingrese un longitud válido")]
        public string longitud { get; set; }

        /// <summary>
        /// This field is optional, unlike the two mobile timestamps above, and is limited to 10
        /// characters.
        /// </summary>
        [DisplayName("fechaRecepcionMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaRecepcionMovil válido")]
        public string fechaRecepcionMovil { get; set; }
    }
}
