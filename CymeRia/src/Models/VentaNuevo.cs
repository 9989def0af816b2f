/*
 * Validated request body for a sale to a new client, with product, circulation and sale dates,
 * quantity, unit price, location, mobile timing, and user and client ids, all as strings.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class VentaNuevo
    {
        /// <summary>
        /// "{0}" in each message is filled with the DisplayName, so a missing product gives
        /// "IdProducto es obligatorio".
        /// </summary>
        [DisplayName("IdProducto")]
        [Required(ErrorMessage = "{0} es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese {0} de longitud válida")]
        public string IdProducto { get; set; }

        [DisplayName("FechaCirculacion")]
        [Required(ErrorMessage = "{0} es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese {0} válido")]
        public string FechaCirculacion { get; set; }

        /// <summary>
        /// CantidadVendida and ValorUnitarioVenta are text, so a value only has to be non-blank and
        /// at most 20 characters.
        /// </summary>
        [DisplayName("CantidadVendida")]
        [Required(ErrorMessage = "{0} es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese {0} válido")]
        public string CantidadVendida { get; set; }

        [DisplayName("FechaVenta")]
        [Required(ErrorMessage = "{0} es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese {0} válido")]
        public string FechaVenta { get; set; }

        [DisplayName("ValorUnitarioVenta")]
        [Required(ErrorMessage = "{0} es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese {0} válido")]
        public string ValorUnitarioVenta { get; set; }

        [DisplayName("Latitud")]
        [Required(ErrorMessage = "{0} es obligatorio")]
        [StringLength(50, ErrorMessage = "Ingrese {0} válido")]
        public string Latitud { get; set; }

        /// <summary>
        /// Longitud allows 20 characters while Latitud allows 50, so a 30-character coordinate
        /// passes as Latitud but fails here.
        /// </summary>
        [DisplayName("Longitud")]
        [Required(ErrorMessage = "{0} es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese {0} válido")]
        public string Longitud { get; set; }

        /// <summary>
        /// The three mobile timestamps have no Required attribute, so null or omitted values pass;
        /// only their length is capped at 20.
        /// </summary>
        [DisplayName("FechaInicioMovil")]
        [StringLength(20, ErrorMessage = "Ingrese {0} válido")]
        public string FechaInicioMovil { get; set; }

        [DisplayName("FechaFinMovil")]
        [StringLength(20, ErrorMessage = "Ingrese {0} válido")]
        public string FechaFinMovil { get; set; }

        [DisplayName("FechaEnvioServidor")]
        [StringLength(20, ErrorMessage = "Ingrese {0} válido")]
        public string FechaEnvioServidor { get; set; }

        /// <summary>
        /// Both ids allow 32 characters, more than the 10 used for IdUsuarioMovil in the other
        /// models.
        /// </summary>
        [DisplayName("IdUsuarioMovil")]
        [Required(ErrorMessage = "{0} es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un {0} válido")]
        public string IdUsuarioMovil { get; set; }

        [DisplayName("IdClienteNuevo")]
        [Required(ErrorMessage = "{0} es obligatorio")]
        [StringLength(32, ErrorMessage = "Ingrese un {0} válido")]
        public string IdClienteNuevo { get; set; }
    }
}
