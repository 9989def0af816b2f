/*
 * Describes a return with order and invoice ids, the returned quantity, receipt data, amounts,
 * coordinates and mobile timestamps, all as strings. Only idPedido and cantidadDevuelta are
 * required. Every other property may be null and is checked only for length when DataAnnotations
 * validation runs, so a return passes with nothing else filled in.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class Devolucion
    {
        [DisplayName("idPedido")]
        [Required(ErrorMessage = "El idPedido es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un idPedido válido")]
        public string idPedido { get; set; }

        /// <summary>
        /// idFactura has no Required attribute, so null passes, but a value longer than 32
        /// characters still fails.
        /// </summary>
        [DisplayName("idFactura")]
        [StringLength(32, ErrorMessage = "Ingrese un idFactura válido")]
        public string idFactura { get; set; }

        [DisplayName("cantidadDevuelta")]
        [Required(ErrorMessage = "El cantidadDevuelta es obligatorio")]
        [StringLength(16, ErrorMessage = "Ingrese un cantidadDevuelta válido")]
        public string cantidadDevuelta { get; set; }

        [DisplayName("numeroPlanilla")]
        [StringLength(50, ErrorMessage = "Ingrese un numeroPlanilla válido")]
        public string numeroPlanilla { get; set; }

        [DisplayName("fechaRecibo")]
        [StringLength(50, ErrorMessage = "Ingrese un fechaRecibo válido")]
        public string fechaRecibo { get; set; }

        [DisplayName("numeroRecibo")]
        [StringLength(32, ErrorMessage = "Ingrese un numeroRecibo válido")]
        public string numeroRecibo { get; set; }

        [DisplayName("precioPuntoVenta")]
        [StringLength(32, ErrorMessage = "Ingrese un precioPuntoVenta válido")]
        public string precioPuntoVenta { get; set; }

        [DisplayName("totalPago")]
        [StringLength(32, ErrorMessage = "Ingrese un totalPago válido")]
        public string totalPago { get; set; }

        [DisplayName("iva")]
        [StringLength(32, ErrorMessage = "Ingrese un iva válido")]
        public string iva { get; set; }

        /// <summary>
        /// This is the tightest cap in the class at five characters, so "12.50" passes and
        /// "100.00", with six characters, fails.
        /// </summary>
        [DisplayName("descuento")]
        [StringLength(5, ErrorMessage = "Ingrese un descuento válido")]
        public string descuento { get; set; }

        [DisplayName("latitud")]
        [StringLength(50, ErrorMessage = "Ingrese un latitud válido")]
        public string latitud { get; set; }

        [DisplayName("longitud")]
        [StringLength(50, ErrorMessage = "Ingrese un longitud válido")]
        public string longitud { get; set; }

        [DisplayName("idUsuarioMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        public string idUsuarioMovil { get; set; }

        /// <summary>
        /// The mobile timestamps here allow only 10 characters, fewer than the 18 or 50 used for
        /// similar fields in other models. A longer value, such as one that carries a time part, is
        /// rejected.
        /// </summary>
        [DisplayName("fechaInicioMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        public string fechaInicioMovil { get; set; }

        [DisplayName("fechaFinMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaFinMovil válido")]
        public string fechaFinMovil { get; set; }

        [DisplayName("fechaRecepcionMovil")]
        [StringLength(10, ErrorMessage = "Ingrese un fechaRecepcionMovil válido")]
        public string fechaRecepcionMovil { get; set; }

        /// <summary>
        /// IMEI is capped at 15 characters and, like most fields here, is optional.
        /// </summary>
        [DisplayName("IMEI")]
        [StringLength(15, ErrorMessage = "Ingrese un IMEI válido")]
        public string IMEI { get; set; }
    }
}
