/*
 * Carries a new customer as the seller's device sends it. It holds document, name, address, sales
 * structure, device user, coordinates and start and end times as plain strings, plus the
 * customer's novelties and sales as lists. The class neither parses nor checks any value.
 */
using System.Collections.Generic;

namespace CymeRia.Models
{
    /// <summary>
    /// A new customer registered on a seller's device, with its novelties and first sales.
    /// </summary>
    public class ClienteNuevo
    {
        public string idTipoDocumento { get; set; }

        public string documento { get; set; }

        public string nombre { get; set; }

        public string establecimiento { get; set; }

        public string direccion { get; set; }

        public string ciudad { get; set; }

        public string departamento { get; set; }

        public string telefono { get; set; }

        public string secuencia { get; set; }

        public string idUsuarioMovil { get; set; }

        public string latitud { get; set; }

        public string longitud { get; set; }

        /// <summary>
        /// Times come as text and this class does no date parsing, so whatever format the device
        /// sends is kept as it is.
        /// </summary>
        public string fechaInicioMovil { get; set; }

        public string fechaFinMovil { get; set; }

        public string idOrganizacionVentas { get; set; }

        public string idOficinaVentas { get; set; }

        public string idGrupoVentas { get; set; }

        public string idZonaVenta { get; set; }

        public string idCanalDistribucion { get; set; }

        /// <summary>
        /// No constructor creates these lists, so both stay null unless the sender or a caller sets
        /// them.
        /// </summary>
        public List<NovedadNuevo> NovedadesClienteNuevo { get; set; }

        public List<VentaNuevo> VentasClienteNuevo { get; set; }
    }
}
