/*
 * Holds an order id as text beside a log text; no navigation links it to orders.
 */
namespace MeldeVio.EDMX
{
    public class tbl_vtn_log
    {
        public string idpedido { get; set; }
        public string logSAP { get; set; }
    }
}
