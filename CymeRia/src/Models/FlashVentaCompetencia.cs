/*
 * Holds a per-client record with a novelty id, dispatched and pending quantities, and mobile
 * timestamps, dates and coordinates, all as strings. Four properties are required: idCliente,
 * idNovedad, cantidadDespachada and cantidadPendiente. The rest, including idProducto, may be null
 * and are checked only for length under DataAnnotations validation.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class FlashVentaCompetencia
    {
        [DisplayName("idCliente")]
        [Required(ErrorMessage = "El idCliente es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un idCliente válido")]
        public string idCliente { get; set; }

        /// <summary>
        /// idProducto is optional, unlike idNovedad below, so a record can name a novelty without
        /// any product.
        /// </summary>
        [DisplayName("idProducto")]
        [StringLength(32, ErrorMessage = "Ingrese un idProducto válido")]
        public string idProducto { get; set; }

        [DisplayName("idNovedad")]
        [Required(ErrorMessage = "El idNovedad es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un idNovedad válido")]
        public string idNovedad { get; set; }

        /// <summary>
        /// Both quantities are required text of up to 32 characters. Nothing here checks that they
        /// are numbers.
        /// </summary>
        [DisplayName("cantidadDespachada")]
        [Required(ErrorMessage = "El cantidadDespachada es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un cantidadDespachada válido")]
        public string cantidadDespachada { get; set; }

        [DisplayName("cantidadPendiente")]
        [Required(ErrorMessage = "El cantidadPendiente es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un cantidadPendiente válido")]
        public string cantidadPendiente { get; set; }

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

        [DisplayName("fechaRecepcionMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaRecepcionMovil válido")]
        public string fechaRecepcionMovil { get; set; }

        /// <summary>
        /// fechaCirculacion, like fechaRecepcionMovil above, allows only 10 characters, while the
        /// start and end timestamps allow 50.
        /// </summary>
        [DisplayName("fechaCirculacion")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaCirculacion válido")]
        public string fechaCirculacion { get; set; }

        /// <summary>
        /// idUsuarioMovil is optional here and capped at 10 characters.
        /// </summary>
        [DisplayName("idUsuarioMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        public string idUsuarioMovil { get; set; }
    }
}
