/*
 * Describes one margin rule: a payer string, an integer discount, and start and end dates. It is
 * tied to sets of channels, clients, client groups, offices, organizations, products,
 * publications, payers and day types. No scalar keys link it to those rows; the links live only in
 * the nine collections, and groups, offices and organizations list the margins back. The
 * constructor starts all nine collections as empty HashSets.
 */
using System;
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_MargenMicroaliado
    {
        public tbl_vtn_MargenMicroaliado()
        {
            this.tbl_vtn_CanalDistribucion = new HashSet<tbl_vtn_CanalDistribucion>();
            this.tbl_vtn_Cliente = new HashSet<tbl_vtn_Cliente>();
            this.tbl_vtn_GrupoClientes = new HashSet<tbl_vtn_GrupoClientes>();
            this.tbl_vtn_OficinaVentas = new HashSet<tbl_vtn_OficinaVentas>();
            this.tbl_vtn_OrganizacionVentas = new HashSet<tbl_vtn_OrganizacionVentas>();
            this.tbl_vtn_Producto = new HashSet<tbl_vtn_Producto>();
            this.tbl_vtn_Publicacion = new HashSet<tbl_vtn_Publicacion>();
            this.tbl_vtn_ResponsablePago = new HashSet<tbl_vtn_ResponsablePago>();
            this.tbl_vtn_TipoDia = new HashSet<tbl_vtn_TipoDia>();
        }

        public long Id { get; set; }
        public string ResponsablePago { get; set; }
        /// <summary>
        /// An int, so a fractional discount such as 12.5 cannot be held.
        /// </summary>
        public int Descuento { get; set; }
        /// <summary>
        /// Both dates are required values; one left unset reads as DateTime.MinValue.
        /// </summary>
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaFin { get; set; }

        public virtual ICollection<tbl_vtn_CanalDistribucion> tbl_vtn_CanalDistribucion { get; set; }
        public virtual ICollection<tbl_vtn_Cliente> tbl_vtn_Cliente { get; set; }
        public virtual ICollection<tbl_vtn_GrupoClientes> tbl_vtn_GrupoClientes { get; set; }
        public virtual ICollection<tbl_vtn_OficinaVentas> tbl_vtn_OficinaVentas { get; set; }
        public virtual ICollection<tbl_vtn_OrganizacionVentas> tbl_vtn_OrganizacionVentas { get; set; }
        public virtual ICollection<tbl_vtn_Producto> tbl_vtn_Producto { get; set; }
        public virtual ICollection<tbl_vtn_Publicacion> tbl_vtn_Publicacion { get; set; }
        public virtual ICollection<tbl_vtn_ResponsablePago> tbl_vtn_ResponsablePago { get; set; }
        public virtual ICollection<tbl_vtn_TipoDia> tbl_vtn_TipoDia { get; set; }
    }
}
