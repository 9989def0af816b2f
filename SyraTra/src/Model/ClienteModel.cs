/*
 * Holds one client as it comes down to the mobile device: delivery and establishment data, route,
 * credit state, the sales-structure ids and the timestamps of the download from server to device.
 * Along with the ids, it carries four lowercase string fields for group, office, organization and
 * zone text.
 */
using System;

namespace SyraTra.Model
{
    public class ClienteModel
    {

		#region properties
		public long Id { get; set; }
		public string DestinatarioMercancia { get; set; }
		public string NombreDestinatarioMercancia { get; set; }
		public string NombreEstablecimiento { get; set; }
		public string Direccion { get; set; }
		public string IDCiudad { get; set; }
		public string Telefono1 { get; set; }			
		public string IdRuta { get; set; }
		public string IdRutero { get; set; }			
		public string EstadoCartera { get; set; }
		public string CausalEstadoCartera { get; set; }
		/// <summary>
		/// Credit limit and used credit are decimals. The remaining credit is not stored, so any
		/// use of it must subtract CupoConsumido from CupoCredito.
		/// </summary>
		public decimal CupoCredito { get; set; }
		public decimal CupoConsumido { get; set; }
		public int EstadoContrato { get; set; }
		public string ResponsablePago { get; set; }
		public string NombreResponsablePago { get; set; }
		public string IdCanalDistribucion { get; set; }
		public string IdGrupoClientes { get; set; }
		public string IdGrupoVendedor { get; set; }
		public string IdOficinaVentas { get; set; }
		public string IdZonaVenta { get; set; }
		public string IdOrganizacionVentas { get; set; }
		public string IdTipoEstablecimiento { get; set; }
		public Nullable<System.DateTime> FechaDescargaServidor { get; set; }
		/// <summary>
		/// As a nullable bool this has three states: true, false and null when never set.
		/// </summary>
		public Nullable<bool> EnviadoMovil { get; set; }
		public Nullable<System.DateTime> FechaDescargaMovil { get; set; }
        /// <summary>
        /// EnablePlanilla is a nullable bool like EnviadoMovil, so null and false must be told
        /// apart where it is read.
        /// </summary>
        public Nullable<bool> EnablePlanilla { get; set; }
        public string grupoString { get; set; }
        public string oficinaString { get; set; }
        public string organizacionString { get; set; }
        public string zonaString { get; set; }
		#endregion
	}
}
