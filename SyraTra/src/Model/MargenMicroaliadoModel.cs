/*
 * Holds a discount margin for one microally ID number over a window from FechaInicio to FechaFin.
 * Lists attach the channels, clients, client groups, sales offices, organizations, products,
 * publications, payers and week days tied to it, and any unassigned list is null.
 */
using System;
using System.Collections.Generic;


namespace SyraTra.Model
{
    public class MargenMicroaliadoModel
    {

        public long Id { get; set; }
        /// <summary>
        /// Descuento is an int here, while PedidoModel keeps its margins as decimals.
        /// </summary>
        public int Descuento { get; set; }
        public string CedulaMicroaliado { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }

        public List<CanalDistribucionModel> CanalDistribucion { get; set; }
        public List<ClienteModel> Cliente { get; set; }
        public List<GrupoClienteModel> GrupoClientes { get; set; }
        public List<OficinaVentaModel> OficinaVentas { get; set; }
        public List<OrganizacionVentaModel> OrganizacionVentas { get; set; }
        public List<ProductoModel> Producto { get; set; }
        public List<PublicacionModel> Publicacion { get; set; }
        public List<ResponsablePagoModel> ResponsablePagos { get; set; }
        public List<TipoDiaModel> DiaSemana { get; set; }
    }
}
