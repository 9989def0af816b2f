/*
 * Carries one sale line: client, product, quantity, unit price and total, the sale date, mobile
 * user, observation, coordinates held as text, and mobile start and end times. The DateTime fields
 * are not nullable, so an unset one holds DateTime.MinValue.
 */
using System;

namespace SyraTra.Model
{
    public class RedotacionTemporalModel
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
