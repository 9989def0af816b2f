/*
 * Links a payer code and name to the channel, client group, seller group, sales office and zone
 * ids it belongs to.
 */
namespace SyraTra.Model
{
    public class ResponsablePagoModel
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
