/*
 * Holds one web user with login fields, an int Rol, a bool? UsuarioMovil marker and sets of
 * offices, seller groups, organizations, zones and role links, all created empty in the
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_UsuarioWeb
    {
        public tbl_vtn_UsuarioWeb()
        {
            this.tbl_vtn_OficinaVentas = new HashSet<tbl_vtn_OficinaVentas>();
            this.tbl_vtn_GrupoVendedor = new HashSet<tbl_vtn_GrupoVendedor>();
            this.tbl_vtn_OrganizacionVentas = new HashSet<tbl_vtn_OrganizacionVentas>();
            this.tbl_vtn_ZonaVentas = new HashSet<tbl_vtn_ZonaVentas>();
            this.tbl_vtn_UsuarioWebRol = new HashSet<tbl_vtn_UsuarioWebRol>();
        }

        public int Id { get; set; }
        public string Usuario { get; set; }
        public bool Habilitado { get; set; }
        public string ResponsablePago { get; set; }
        public string UsuarioAccion { get; set; }
        public bool? UsuarioMovil { get; set; }
        public DateTime? Fecha { get; set; }
        /// <summary>
        /// Rol is a single int beside the tbl_vtn_UsuarioWebRol set; nothing in this class keeps
        /// the two in agreement.
        /// </summary>
        public int Rol { get; set; }
        public string Clave { get; set; }
        public virtual ICollection<tbl_vtn_OficinaVentas> tbl_vtn_OficinaVentas { get; set; }
        public virtual ICollection<tbl_vtn_GrupoVendedor> tbl_vtn_GrupoVendedor { get; set; }
        public virtual ICollection<tbl_vtn_OrganizacionVentas> tbl_vtn_OrganizacionVentas { get; set; }
        /// <summary>
        /// tbl_vtn_ZonaVentas has no Equals override, so this HashSet tells items apart by
        /// reference and can hold two objects with the same IdZonaVenta.
        /// </summary>
        public virtual ICollection<tbl_vtn_ZonaVentas> tbl_vtn_ZonaVentas { get; set; }
        public virtual ICollection<tbl_vtn_UsuarioWebRol> tbl_vtn_UsuarioWebRol { get; set; }
    }
}
