/*
 * Describes a seller group by string id and name, with the clients, audit orders, mobile and web
 * users and orders linked to it. Each collection starts as an empty HashSet in the constructor, so
 * a new instance exposes no null list until a caller replaces one.
 */
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_GrupoVendedor
    {
        public tbl_vtn_GrupoVendedor()
        {
            this.tbl_vtn_Cliente = new HashSet<tbl_vtn_Cliente>();
            this.tbl_vtn_Pedido_Auditoria = new HashSet<tbl_vtn_Pedido_Auditoria>();
            this.tbl_vtn_UsuarioMovil = new HashSet<tbl_vtn_UsuarioMovil>();
            this.tbl_vtn_UsuarioWeb = new HashSet<tbl_vtn_UsuarioWeb>();
            this.tbl_vtn_Pedido = new HashSet<tbl_vtn_Pedido>();
        }

        /// <summary>
        /// Orders point here through tbl_vtn_Pedido.IdGrupoVendedor, a string of the same type.
        /// </summary>
        public string IdGrupoVendedor { get; set; }
        public string GrupoVendedor { get; set; }

        public virtual ICollection<tbl_vtn_Cliente> tbl_vtn_Cliente { get; set; }
        public virtual ICollection<tbl_vtn_Pedido_Auditoria> tbl_vtn_Pedido_Auditoria { get; set; }
        public virtual ICollection<tbl_vtn_UsuarioMovil> tbl_vtn_UsuarioMovil { get; set; }
        public virtual ICollection<tbl_vtn_UsuarioWeb> tbl_vtn_UsuarioWeb { get; set; }
        public virtual ICollection<tbl_vtn_Pedido> tbl_vtn_Pedido { get; set; }
    }
}
