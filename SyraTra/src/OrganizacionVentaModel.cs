/*
 * Pairs a sales-organization id with its name. It sits in the SyraTra namespace, not SyraTra.Model
 * like the other models.
 */
namespace SyraTra
{
    public class OrganizacionVentaModel
    {
        public string IdOrganizacionVentas { get; set; }

        public string OrganizacionVentas { get; set; }
    }
}
