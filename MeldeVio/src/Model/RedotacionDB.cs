/*
 * A sale record carrying one product line (product, unit price and quantity) plus the client, the
 * mobile user, a GPS position held as strings, and the device's start and end timestamps. Unlike
 * TransladoBD, its values are typed and carry no validation attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MeldeVio.Model
{
    public class RedotacionDB
    {
        public string idCliente { get; set; }
        public string observacion { get; set; }
        public double totalVenta { get; set; }
        public DateTime fechaVenta { get; set; }
        public string idUsuarioMovil { get; set; }
        public string latitud { get; set; }
        public string longitud { get; set; }
        public string idProducto { get; set; }
        public double valorUnitarioVenta { get; set; }
        public int cantidad { get; set; }
        public string idEdicionMedios { get; set; }

        public DateTime fechaFinMovil { get; set; }
        public DateTime fechaInicioMovil { get; set; }
    }
}
