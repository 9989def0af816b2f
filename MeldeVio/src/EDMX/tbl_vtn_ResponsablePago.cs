/*
 * Holds a ResponsablePago code and name with its channel, client group, seller group, office and
 * zone codes, all plain strings.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_ResponsablePago
    {
        public string ResponsablePago { get; set; }
        public string NombreResponsablePago { get; set; }
        public string IdCanalDistribucion { get; set; }
        public string IdGrupoClientes { get; set; }
        public string IdGrupoVendedor { get; set; }
        public string IdOficinaVentas { get; set; }
        public string IdZonaVenta { get; set; }
    }
}
