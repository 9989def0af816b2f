/*
 * Id and name of a sales zone.
 */
namespace SyraTra.Model
{
    public class ZonaVentaModel
    {
        public string IdZonaVenta { get; set; }
        public string ZonaVenta { get; set; }
    }
}
