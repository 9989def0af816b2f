/*
 * Checks that SetDevoucion stores a single return per order and how its text fields land in typed
 * columns, then checks its validation answers. Devolucion builds the item with a fixed planilla,
 * price and tax, and with empty totalPago and descuento. The first test posts twice for the same
 * random order id and reads each column back. The second sends an item with no order id, then one
 * that leaves the optional fields out.
 */
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class DevolucionTests
    {
        /// <summary>
        /// recibo defaults to an empty string; totalPago and descuento are always sent empty.
        /// </summary>
        private static object Devolucion(string idPedido, string cantidad, string recibo = "")
        {
            return new
            {
                idPedido, cantidadDevuelta = cantidad, numeroPlanilla = "PL-0123456789-X", numeroRecibo = recibo, precioPuntoVenta = "1500",
                totalPago = "", iva = "19", descuento = "", latitud = "4.6", longitud = "-74.1", idUsuarioMovil = "800123"
            };
        }

        [Fact]
        public async Task SetDevoucionInsertaUnaSolaVezPorPedido()
        {
            // A random bigint serves as the order id; it is sent as text and parsed back to long
            // for the queries.
            string idPedido = Db.Count("select floor(random() * 1000000000000)::bigint").ToString();
            var client = Db.Client(Db.NuevoVendedor());
            var answer = await Db.Post(client, "Api/SetDevoucion", new[] { Devolucion(idPedido, "7", "4567") });
            Assert.False((bool)answer["Error"]);
            // A second post for the same order with quantity 9; its answer is not read.
            await client.PostAsync("Api/SetDevoucion", Db.Json(new[] { Devolucion(idPedido, "9") }));

            // Still one row, so the second post added nothing.
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_ventadevolucion where idpedido = @p0", long.Parse(idPedido)));
            // The quantity 7 from the first post is kept, not replaced by 9.
            Assert.Equal(7, (int)Db.Scalar("select cantidaddevuelta from tbl_vtn_ventadevolucion where idpedido = @p0", long.Parse(idPedido)));
            // The planilla sent as "PL-0123456789-X" is stored as its first ten characters,
            // "PL-0123456".
            Assert.Equal("PL-0123456", Db.Scalar("select numeroplanilla from tbl_vtn_ventadevolucion where idpedido = @p0", long.Parse(idPedido)));
            // The receipt text "4567" is stored in a column read back as the double 4567.0.
            Assert.Equal(4567.0, Db.Scalar("select numerorecibo from tbl_vtn_ventadevolucion where idpedido = @p0", long.Parse(idPedido)));
            // The empty totalPago is stored as 0 and read back as a long.
            Assert.Equal(0L, Db.Scalar("select totalpago from tbl_vtn_ventadevolucion where idpedido = @p0", long.Parse(idPedido)));
        }

        [Fact]
        public async Task SetDevoucionSinPedidoRespondeElErrorDeValidacion()
        {
            var client = Db.Client(Db.NuevoVendedor());
            // This item carries only cantidadDevuelta.
            var answer = await Db.Post(client, "Api/SetDevoucion", new[] { new { cantidadDevuelta = "1" } });
            Assert.True((bool)answer["Error"]);
            // Contains checks only this rule's message, whatever else the answer holds.
            Assert.Contains("El idPedido es obligatorio", (string)answer["MensajeError"]);
            // The optional fields left out: the row cannot be stored, and the answer says so.
            Assert.True((bool)(await Db.Post(client, "Api/SetDevoucion", new[] { new { idPedido = "1", cantidadDevuelta = "1" } }))["Error"]);
        }
    }
}
