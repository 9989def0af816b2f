/*
 * Describes a sales organization by string id and name, with the audit orders, margins, mobile and
 * web users and orders linked to it; all five collections start as empty HashSets.
 */
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_OrganizacionVentas
    {
        public tbl_vtn_OrganizacionVentas()
        {
            this.tbl_vtn_Pedido_Auditoria = new HashSet<tbl_vtn_Pedido_Auditoria>();
            this.tbl_vtn_MargenMicroaliado = new HashSet<tbl_vtn_MargenMicroaliado>();
            this.tbl_vtn_UsuarioMovil = new HashSet<tbl_vtn_UsuarioMovil>();
            this.tbl_vtn_UsuarioWeb = new HashSet<tbl_vtn_UsuarioWeb>();
            this.tbl_vtn_Pedido = new HashSet<tbl_vtn_Pedido>();
        }

        /// <summary>
        /// Orders point here through tbl_vtn_Pedido.IdOrganizacionVentas, a string of the same
        /// type.
        /// </summary>
        public string IdOrganizacionVentas { get; set; }
        public string OrganizacionVentas { get; set; }

        public virtual ICollection<tbl_vtn_Pedido_Auditoria> tbl_vtn_Pedido_Auditoria { get; set; }
        public virtual ICollection<tbl_vtn_MargenMicroaliado> tbl_vtn_MargenMicroaliado { get; set; }
        public virtual ICollection<tbl_vtn_UsuarioMovil> tbl_vtn_UsuarioMovil { get; set; }
        public virtual ICollection<tbl_vtn_UsuarioWeb> tbl_vtn_UsuarioWeb { get; set; }
        public virtual ICollection<tbl_vtn_Pedido> tbl_vtn_Pedido { get; set; }
    }
}
