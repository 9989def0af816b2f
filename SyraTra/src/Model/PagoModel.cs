/*
 * Holds one payment from a mobile device: the invoice and redotación it applies to, cash and
 * amount paid, the client, device timestamps and coordinates, plus its cheques and deposits as
 * nested lists.
 */
using System;
using MeldeVio;
using System.Collections.Generic;

namespace SyraTra.Model
{
	public class PagoModel
	{
		#region properties
		public long IdPago { get; set; }
		public long IdFactura { get; set; }
		public long IdRedotacion { get; set; }
		public string Factura { get; set; }
		public double Efectivo { get; set; }
		public double ValorAbono { get; set; }
		public string IdCliente { get; set; }
		/// <summary>
		/// These dates are non-nullable DateTime, so one never sent reads as DateTime.MinValue
		/// rather than null.
		/// </summary>
		public DateTime FechaRecepcionMovil { get; set; }
		public bool RecibidoMovil { get; set; }
		public bool EnviadoServidor { get; set; }
		public DateTime FechaEnvioServidor { get; set; }
		public DateTime FechaInicioMovil { get; set; }
		public DateTime FechaFinMovil { get; set; }
		public string Latitud { get; set; }
		public string Longitud { get; set; }
		public string IdUsuarioMovil { get; set; }
		public string IdZonaVenta { get; set; }

		/// <summary>
		/// Each cheque and deposit carries its own IdPago, which this model does not set. Both
		/// lists start null until assigned.
		/// </summary>
		public List<ChequeModel> ListaChequeModel { get; set; }
		public List<ConsignacionPagoModel> ListaConsignacionModel { get; set; }



		#endregion
	}
}
