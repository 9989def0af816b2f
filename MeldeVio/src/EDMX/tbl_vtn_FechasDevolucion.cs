/*
 * Holds a FechaInicioDevolucion to FechaFinDevolucion range per edition, channel and organization;
 * either bound may be null and nothing here checks their order.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_FechasDevolucion
    {
        public string IdEdicionMedios { get; set; }
        public string IdCanalDistribucion { get; set; }
        public string IdOrganizacionVentas { get; set; }
        public DateTime? FechaInicioDevolucion { get; set; }
        public DateTime? FechaFinDevolucion { get; set; }
    }
}
