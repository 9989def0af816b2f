/*
 * Holds one device user: identity and names, login fields, a mobile role, an IMEI binding with its
 * date span, and the office, seller-group, organization and zone sets assigned to it. The
 * constructor fills the four sets with empty HashSets so callers can add at once, and the role is
 * reached through IdRolMovil and its navigation property.
 */
using System;
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_UsuarioMovil
    {
        public tbl_vtn_UsuarioMovil()
        {
            this.tbl_vtn_OficinaVentas = new HashSet<tbl_vtn_OficinaVentas>();
            this.tbl_vtn_GrupoVendedor = new HashSet<tbl_vtn_GrupoVendedor>();
            this.tbl_vtn_OrganizacionVentas = new HashSet<tbl_vtn_OrganizacionVentas>();
            this.tbl_vtn_ZonaVentas = new HashSet<tbl_vtn_ZonaVentas>();
        }

        public string CedulaUsuario { get; set; }
        public string PrimerNombre { get; set; }
        public string SegundoNombre { get; set; }
        public string PrimerApellido { get; set; }
        public string SegundoApellido { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// Clave and ClaveAntigua are plain strings; this class neither transforms nor compares
        /// them.
        /// </summary>
        public string Clave { get; set; }
        public bool Habilitado { get; set; }
        public bool Impresion { get; set; }
        public string IdCentroDistribucion { get; set; }
        public string CentroDistribucion { get; set; }
        public string IdAlmacen { get; set; }
        public string Almacen { get; set; }
        public string ResponsablePago { get; set; }
        /// <summary>
        /// IdRolMovil is a non-null int, 0 when unset, and pairs with tbl_vtn_RolMovil below;
        /// IdRolWeb is int? and has no navigation property here.
        /// </summary>
        public int IdRolMovil { get; set; }
        public string NumeroCelular { get; set; }
        public double? Consecutivo { get; set; }
        public string UsuarioAccion { get; set; }
        public int? IdRolWeb { get; set; }
        public DateTime? Fecha { get; set; }
        public bool? CambioClave { get; set; }
        public string IMEI { get; set; }
        public bool IMEIActivo { get; set; }
        public string IdZonaVenta { get; set; }
        public string IdGrupoVendedor { get; set; }
        public string IdOficinaVenta { get; set; }
        public string ClaveAntigua { get; set; }
        public string Operacion { get; set; }
        /// <summary>
        /// Spelled FechaIMEIIncio, unlike FechaIMEIInicio in tbl_vtn_UsuarioMovilAuditor, so a copy
        /// that matches property names skips it.
        /// </summary>
        public DateTime? FechaIMEIIncio { get; set; }
        public DateTime? FechaIMEIFin { get; set; }
        /// <summary>
        /// These navigation properties are virtual, so an Entity Framework proxy can override them
        /// to load lazily.
        /// </summary>
        public virtual ICollection<tbl_vtn_OficinaVentas> tbl_vtn_OficinaVentas { get; set; }
        public virtual ICollection<tbl_vtn_GrupoVendedor> tbl_vtn_GrupoVendedor { get; set; }
        public virtual ICollection<tbl_vtn_OrganizacionVentas> tbl_vtn_OrganizacionVentas { get; set; }
        public virtual ICollection<tbl_vtn_ZonaVentas> tbl_vtn_ZonaVentas { get; set; }
        public virtual tbl_vtn_RolMovil tbl_vtn_RolMovil { get; set; }
    }
}
