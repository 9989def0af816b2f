/*
 * Entity for a newly created client with document, contact, location, sales-structure and device
 * fields. It is linked to its tbl_vtn_NovedadNuevo and tbl_vtn_VentaNuevo rows.
 */
using System;
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_ClienteNuevo
    {
        /// <summary>
        /// Both collections start empty, so related rows can be added to a new instance at once.
        /// </summary>
        public tbl_vtn_ClienteNuevo()
        {
            this.tbl_vtn_NovedadNuevo = new HashSet<tbl_vtn_NovedadNuevo>();
            this.tbl_vtn_VentaNuevo = new HashSet<tbl_vtn_VentaNuevo>();
        }

        public long Id { get; set; }
        public string IdTipoDocumento { get; set; }
        public string Documento { get; set; }
        public string Nombre { get; set; }
        public string Establecimiento { get; set; }
        public string Direccion { get; set; }
        public string Ciudad { get; set; }
        public string Telefono { get; set; }
        public string Secuencia { get; set; }
        /// <summary>
        /// FechaCreacion is a non-nullable DateTime, so a value left unset defaults to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime FechaCreacion { get; set; }
        public string TipoCliente { get; set; }
        public string IdUsuarioMovil { get; set; }
        /// <summary>
        /// RecibidoMovil and EnvioServidor are plain bool and start false, while their matching
        /// dates are nullable.
        /// </summary>
        public bool RecibidoMovil { get; set; }
        public Nullable<DateTime> FechaRecepcionMovil { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public Nullable<DateTime> FechaInicioMovil { get; set; }
        public Nullable<DateTime> FechaFinMovil { get; set; }
        public Nullable<DateTime> FechaEnviadoServidor { get; set; }
        public bool EnvioServidor { get; set; }
        public string IdOrganizacionVentas { get; set; }
        public string IdOficinaVentas { get; set; }
        public string IdGrupoVentas { get; set; }
        public string IdZonaVenta { get; set; }
        public string IdCanalDistribucion { get; set; }
        public string ResponsablePago { get; set; }
        /// <summary>
        /// Habilitado is bool?, so besides true and false it can be left unset.
        /// </summary>
        public Nullable<bool> Habilitado { get; set; }
        public string Observacion { get; set; }
        public string Departamento { get; set; }
        /// <summary>
        /// These are virtual navigation collections that Entity Framework proxies can override.
        /// </summary>
        public virtual ICollection<tbl_vtn_NovedadNuevo> tbl_vtn_NovedadNuevo { get; set; }
        public virtual ICollection<tbl_vtn_VentaNuevo> tbl_vtn_VentaNuevo { get; set; }
    }
}
