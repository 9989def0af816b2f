/*
 * Entity with a client's receiver, establishment, address, route, credit and sales-structure
 * fields, plus device download tracking.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Cliente
    {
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
        /// CupoCredito and CupoConsumido are non-nullable decimals, so an unset value reads as zero
        /// rather than null.
        /// </summary>
        public decimal CupoCredito { get; set; }
        public decimal CupoConsumido { get; set; }
        /// <summary>
        /// EstadoContrato is a non-nullable int, so it is 0 when not set.
        /// </summary>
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
        /// <summary>
        /// The download dates and EnviadoMovil are nullable, so null marks a value that was never
        /// set.
        /// </summary>
        public Nullable<DateTime> FechaDescargaServidor { get; set; }
        public Nullable<bool> EnviadoMovil { get; set; }
        public Nullable<DateTime> FechaDescargaMovil { get; set; }
        public Nullable<bool> EnablePlanilla { get; set; }
        /// <summary>
        /// These four lower-case strings sit beside Id fields with similar names, and nothing in
        /// this class keeps the two in step.
        /// </summary>
        public string grupoString { get; set; }
        public string oficinaString { get; set; }
        public string organizacionString { get; set; }
        public string zonaString { get; set; }
    }
}
