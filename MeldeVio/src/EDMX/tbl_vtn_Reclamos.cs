/*
 * Holds one tbl_vtn_Reclamos row: order, recipient, seller and sales-area codes, contact and phone
 * data, the Clasificacion, Causal, Categoria and Estado texts, then sync timestamps, GPS text and
 * an upload-error marker. Business dates are strings while sync dates are DateTime?, so the two
 * groups behave differently when compared or left empty.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Reclamos
    {
        /// <summary>
        /// IdPedido is a string here, unlike the long IdPedido of tbl_vtn_ControlAsistencia, so
        /// lookups across the two must convert.
        /// </summary>
        public string IdPedido { get; set; }
        public string IdContactoReclamo { get; set; }
        public string DestinatarioMercancia { get; set; }
        public string NombreDestinatarioMercancia { get; set; }
        public string Direccion { get; set; }
        public string ZonaEntrega { get; set; }
        public string IdZonaVenta { get; set; }
        public string IdGrupoVendedor { get; set; }
        public string IdCanalDistribucion { get; set; }
        public string IdGrupoClientes { get; set; }
        public string Distribuidor { get; set; }
        public string NombreDistribuidor { get; set; }
        public string Ciudad { get; set; }
        public string Region { get; set; }
        public string IdPublicacion { get; set; }
        public string IdProducto { get; set; }
        public string IdEdicionMedios { get; set; }
        public string Telefono1 { get; set; }
        public string Telefono2 { get; set; }
        /// <summary>
        /// Every Fecha and Hora field in this block is text, and "2" sorts after "10" as a string,
        /// so order or range checks need parsing first.
        /// </summary>
        public string FechaCreacionPedido { get; set; }
        public string UsuarioCreacionPedido { get; set; }
        public string Clasificacion { get; set; }
        public string Causal { get; set; }
        public string Categoria { get; set; }
        public string Justificacion { get; set; }
        public string SolucionContacto { get; set; }
        public string Estado { get; set; }
        public string ObservacionesSolucion { get; set; }
        public string ObservacionesContacto { get; set; }
        public string FechaInicioReclamo { get; set; }
        public string FechaFinReclamo { get; set; }
        public string FechaCreacionReclamo { get; set; }
        public string HoraCreacionReclamo { get; set; }
        public string UsuarioCreoReclamo { get; set; }
        public string FechaUltimaModificacion { get; set; }
        public string UsuarioModifico { get; set; }
        public string IdOrganizacionVentas { get; set; }
        public string IdOficinaVentas { get; set; }
        public string ResponsablePago { get; set; }
        public Nullable<DateTime> FechaDescargaServidor { get; set; }
        public Nullable<bool> EnviadoMovil { get; set; }
        public Nullable<DateTime> FechaDescargaMovil { get; set; }
        public Nullable<bool> EnviadoServidor { get; set; }
        public Nullable<DateTime> FechaEnvioServidor { get; set; }
        public Nullable<bool> RecibidoMovil { get; set; }
        public Nullable<DateTime> FechaRecepcionMovil { get; set; }
        public Nullable<DateTime> FechaProcesado { get; set; }
        /// <summary>
        /// Latitud and Longitud are strings; nothing in this class checks their format or range.
        /// </summary>
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public Nullable<DateTime> FechaInicioMovil { get; set; }
        public Nullable<DateTime> FechaFinMovil { get; set; }
        public string IdUsuarioMovil { get; set; }
        /// <summary>
        /// ErrorSubida is a plain bool, false by default, and nothing ties it to
        /// ErrorSubidaDescripcion, which may be null while ErrorSubida is true.
        /// </summary>
        public bool ErrorSubida { get; set; }
        public string ErrorSubidaDescripcion { get; set; }
    }
}
