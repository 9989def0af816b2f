/*
 * Describes a sales office by string id and name, and gathers the clients, audit orders, flash
 * products, margins, mobile and web users and orders tied to it. The constructor starts all seven
 * collections as empty HashSets, so additions need no null check. Orders reach an office through
 * tbl_vtn_Pedido.IdOficinaVentas.
 */
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_OficinaVentas
    {
        public tbl_vtn_OficinaVentas()
        {
            this.tbl_vtn_Cliente = new HashSet<tbl_vtn_Cliente>();
            this.tbl_vtn_Pedido_Auditoria = new HashSet<tbl_vtn_Pedido_Auditoria>();
            this.tbl_vtn_ProdutoFlashCompetencia = new HashSet<tbl_vtn_ProdutoFlashCompetencia>();
            this.tbl_vtn_MargenMicroaliado = new HashSet<tbl_vtn_MargenMicroaliado>();
            this.tbl_vtn_UsuarioMovil = new HashSet<tbl_vtn_UsuarioMovil>();
            this.tbl_vtn_UsuarioWeb = new HashSet<tbl_vtn_UsuarioWeb>();
            this.tbl_vtn_Pedido = new HashSet<tbl_vtn_Pedido>();
        }

        public string IdOficinaVentas { get; set; }
        public string OficinaVentas { get; set; }

        public virtual ICollection<tbl_vtn_Cliente> tbl_vtn_Cliente { get; set; }
        public virtual ICollection<tbl_vtn_Pedido_Auditoria> tbl_vtn_Pedido_Auditoria { get; set; }
        public virtual ICollection<tbl_vtn_ProdutoFlashCompetencia> tbl_vtn_ProdutoFlashCompetencia { get; set; }
        /// <summary>
        /// The same link is also held by tbl_vtn_MargenMicroaliado.tbl_vtn_OficinaVentas; these
        /// classes have no code that mirrors an addition on one side to the other.
        /// </summary>
        public virtual ICollection<tbl_vtn_MargenMicroaliado> tbl_vtn_MargenMicroaliado { get; set; }
        public virtual ICollection<tbl_vtn_UsuarioMovil> tbl_vtn_UsuarioMovil { get; set; }
        public virtual ICollection<tbl_vtn_UsuarioWeb> tbl_vtn_UsuarioWeb { get; set; }
        public virtual ICollection<tbl_vtn_Pedido> tbl_vtn_Pedido { get; set; }
    }
}
