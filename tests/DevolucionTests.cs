using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class DevolucionTests
    {
        private static object Devolucion(string idPedido, string cantidad)
        {
            return new
            {
                idPedido, cantidadDevuelta = cantidad, numeroPlanilla = "PL-0123456789-X", numeroRecibo = "", precioPuntoVenta = "1500",
                totalPago = "", iva = "19", descuento = "", latitud = "4.6", longitud = "-74.1", idUsuarioMovil = "800123"
            };
        }

        [Fact]
        public async Task SetDevoucionInsertaUnaSolaVezPorPedido()
        {
            string idPedido = Db.Count("select floor(random() * 1000000000000)::bigint").ToString();
            var client = Db.Client();
            var answer = await Db.Post(client, "Api/SetDevoucion", new[] { Devolucion(idPedido, "7") });
            Assert.False((bool)answer["Error"]);
            await client.PostAsync("Api/SetDevoucion", Db.Json(new[] { Devolucion(idPedido, "9") }));

            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_ventadevolucion where idpedido = @p0", long.Parse(idPedido)));
            Assert.Equal(7, (int)Db.Scalar("select cantidaddevuelta from tbl_vtn_ventadevolucion where idpedido = @p0", long.Parse(idPedido)));
            Assert.Equal("PL-0123456", Db.Scalar("select numeroplanilla from tbl_vtn_ventadevolucion where idpedido = @p0", long.Parse(idPedido)));
            Assert.Equal(0L, Db.Scalar("select totalpago from tbl_vtn_ventadevolucion where idpedido = @p0", long.Parse(idPedido)));
        }

        [Fact]
        public async Task SetDevoucionSinPedidoRespondeElErrorDeValidacion()
        {
            var answer = await Db.Post(Db.Client(), "Api/SetDevoucion", new[] { new { cantidadDevuelta = "1" } });
            Assert.True((bool)answer["Error"]);
            Assert.Contains("El idPedido es obligatorio", (string)answer["MensajeError"]);
        }
    }
}
