/*
 * Describes a client group by string id and name, with the clients, audit orders, margins and
 * orders linked to it. The constructor starts each collection as an empty HashSet, so children can
 * be added without a null check.
 */
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_GrupoClientes
    {
        public tbl_vtn_GrupoClientes()
        {
            this.tbl_vtn_Cliente = new HashSet<tbl_vtn_Cliente>();
            this.tbl_vtn_Pedido_Auditoria = new HashSet<tbl_vtn_Pedido_Auditoria>();
            this.tbl_vtn_MargenMicroaliado = new HashSet<tbl_vtn_MargenMicroaliado>();
            // tbl_vtn_Pedido does not override Equals, so this set compares by reference: the same
            // order added twice is kept once, but two copies with equal Id both stay.
            this.tbl_vtn_Pedido = new HashSet<tbl_vtn_Pedido>();
        }

        public string IdGrupoClientes { get; set; }
        public string GrupoClientes { get; set; }

        public virtual ICollection<tbl_vtn_Cliente> tbl_vtn_Cliente { get; set; }
        public virtual ICollection<tbl_vtn_Pedido_Auditoria> tbl_vtn_Pedido_Auditoria { get; set; }
        public virtual ICollection<tbl_vtn_MargenMicroaliado> tbl_vtn_MargenMicroaliado { get; set; }
        public virtual ICollection<tbl_vtn_Pedido> tbl_vtn_Pedido { get; set; }
    }
}
