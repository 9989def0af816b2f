/*
 * Holds one row of Cantidad and CantidadSugerida for a Contrato, DestinatarioMercancia,
 * ResponsablePago, IdProducto and IdTipoDia, with sales-area codes and the timestamps and flags of
 * its trip between server and device.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Cupos
    {
        public string Contrato { get; set; }
        public string DestinatarioMercancia { get; set; }
        public string ResponsablePago { get; set; }
        public string IdProducto { get; set; }
        public int IdTipoDia { get; set; }
        public decimal Cantidad { get; set; }
        public string IdEdicionMedios { get; set; }
        public string IdOficinaVentas { get; set; }
        public string IdGrupoVendedor { get; set; }
        public string IdOrganizacionVentas { get; set; }
        public string IdCanalDistribucion { get; set; }
        public string IdSector { get; set; }
        public string IdZonaVenta { get; set; }
        /// <summary>
        /// FechaCirculacion is a string, not a DateTime, so comparing or sorting it compares text;
        /// FechaCupo below is a real DateTime.
        /// </summary>
        public string FechaCirculacion { get; set; }
        public Nullable<DateTime> FechaDescargaServidor { get; set; }
        /// <summary>
        /// The sync flags here are bool?, so each has three states; a test such as EnviadoMovil ==
        /// false does not match rows where the flag is null.
        /// </summary>
        public Nullable<bool> EnviadoMovil { get; set; }
        public Nullable<DateTime> FechaDescargaMovil { get; set; }
        public Nullable<bool> EnviadoServidor { get; set; }
        public Nullable<DateTime> FechaEnvioServidor { get; set; }
        public Nullable<bool> RecibidoMovil { get; set; }
        public Nullable<DateTime> FechaRecepcionMovil { get; set; }
        public Nullable<DateTime> FechaProcesado { get; set; }
        public Nullable<decimal> CantidadSugerida { get; set; }
        public Nullable<DateTime> FechaAsignacionCupo { get; set; }
        public Nullable<DateTime> FechaInicioMovil { get; set; }
        public Nullable<DateTime> FechaFinMovil { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public string IdUsuarioMovil { get; set; }
        public bool ErrorSubida { get; set; }
        public string ErrorSubidaDescripcion { get; set; }
        /// <summary>
        /// FechaCupo is not nullable, so an unset value reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime FechaCupo { get; set; }
    }
}
