/*
 * Posts lists of flash reports to the competitor and own-order endpoints and checks the stored
 * rows with SQL that flattens them into one string per report list. Every call to Post asks
 * Db.NuevoVendedor and Db.Client again, so no client is reused between requests. Competencia
 * builds one competitor report with every field as text. The expected strings spell out its fixed
 * values. The last test sends bad lists and checks three things: one bad item rejects the whole
 * list, the validation messages of all items are joined into one MensajeError, and each failure
 * adds one row to tbl_vtn_ralrovex.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class FlashVentaTests
    {
        private static async Task<JObject> Post(string ruta, object body)
        {
            return await Db.Post(Db.Client(Db.NuevoVendedor()), ruta, body);
        }

        private static object Competencia(string cliente, string novedad, string producto, string despachada)
        {
            // Only customer, novedad, product and dispatched quantity vary. The pending quantity,
            // the mobile user, the coordinates and the dates stay fixed so the expected strings
            // can write them out.
            return new
            {
                idCliente = cliente, idProducto = producto, idNovedad = novedad, cantidadDespachada = despachada, cantidadPendiente = "2", fechaInicioMovil = "2026-12-14 08:00",
                fechaFinMovil = "2026-12-14 08:05", latitud = "4.6", longitud = "-74.1", fechaRecepcionMovil = "2026-12-14", fechaCirculacion = "2026-12-15", idUsuarioMovil = "800123"
            };
        }

        [Fact]
        public async Task SetFlashCompetenciaGuardaLosReportes()
        {
            string cliente = Db.Unique();
            // Both reports share one customer value, so the query below picks up exactly these two
            // rows. The second report sends idProducto as null to show that the field may be left
            // empty.
            JObject answer = await Post("Api/SetFlashCompetencia", new[] { Competencia(cliente, "3", "7", "10"), Competencia(cliente, "4", null, "5") });

            Assert.False((bool)answer["Error"]);
            // concat_ws joins the fields with spaces and coalesce turns the missing product into
            // '-'. Ordering by idnovedad puts 3 before 4. The end time and circulation date come
            // back as timestamps, so the date-only circulation value gains a midnight time part.
            Assert.Equal("3 7 10 2 800123 2026-12-14 08:05:00 2026-12-15 00:00:00 4.6; 4 - 5 2 800123 2026-12-14 08:05:00 2026-12-15 00:00:00 4.6",
                Db.Scalar("select string_agg(concat_ws(' ', idnovedad, coalesce(idproducto::text, '-'), cantidaddespachada, cantidadpendiente, idusuariomovil, fechafinmovil, fechacirculacion, latitud), '; ' order by idnovedad) " +
                          "from tbl_vtn_flashventacompetencia where idcliente = @p0", cliente));
        }

        [Fact]
        public async Task SetFlashPropioGuardaLosReportes()
        {
            string usuario = Db.Unique();
            // The second order sends only idPedido, pendiente and the user. concat_ws skips null
            // columns, so its part of the expected string reduces to '9002 0'.
            JObject answer = await Post("Api/SetFlashPropio", new object[]
            {
                new { idPedido = "9001", pendiente = "4", idUsuarioMovil = usuario, fechaInicioMovil = "2026-12-14 08:00", latitud = "4.6", fechaRecepcionMovil = "2026-12-14" },
                new { idPedido = "9002", pendiente = "0", idUsuarioMovil = usuario }
            });

            Assert.False((bool)answer["Error"]);
            Assert.Equal("9001 4 2026-12-14 08:00:00 4.6 2026-12-14 00:00:00; 9002 0",
                Db.Scalar("select string_agg(concat_ws(' ', idpedido, pendiente, fechainiciomovil, latitud, fecharecepcionmovil), '; ' order by idpedido) from tbl_vtn_flashventapropio where idusuariomovil = @p0", usuario));
        }

        [Fact]
        public async Task FlashInvalidoOSinNumeroNoGuardaNadaYRegistraElError()
        {
            string cliente = Db.Unique(11);
            // The start mark is taken from the database clock, so the log counts below only see
            // rows written from this point on.
            DateTime antes = (DateTime)Db.Scalar("select now()::timestamp");
            JObject answer = await Post("Api/SetFlashCompetencia", new object[] { Competencia(cliente, "3", "7", "10"), new { idCliente = "C1", cantidadDespachada = "1" } });
            Assert.True((bool)answer["Error"]);
            // The messages of both items are joined with '; ' into a single MensajeError.
            Assert.Equal("Ingrese un idCliente válido; El idNovedad es obligatorio; El cantidadPendiente es obligatorio", (string)answer["MensajeError"]);

            // A pendiente of 33 digits is refused as invalid. The count of exactly 1 below shows
            // that this failure is logged once, under the FlashVentaPropio method.
            answer = await Post("Api/SetFlashPropio", new[] { new { idPedido = "1", pendiente = new string('9', 33) } });
            Assert.True((bool)answer["Error"]);
            Assert.Equal("Ingrese un pendiente válido", (string)answer["MensajeError"]);
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_ralrovex where fecha >= @p0 and mensajeerror = @p1", antes,
                "Proyecto: CymeRia.Controllers - Clase: FlashVentaController - Método: FlashVentaPropio - Error: Ingrese un pendiente válido"));

            // Quantities are checked only for length: a word passes validation, fails to map and
            // nothing of the list is stored.
            cliente = Db.Unique();
            answer = await Post("Api/SetFlashCompetencia", new[] { Competencia(cliente, "3", "7", "10"), Competencia(cliente, "4", "7", "diez") });
            Assert.True((bool)answer["Error"]);
            Assert.True((bool)(await Post("Api/SetFlashPropio", new[] { new { idPedido = "1", pendiente = "cuatro" } }))["Error"]);
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_flashventacompetencia where idcliente = @p0", cliente));
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_ralrovex where fecha >= @p0 and mensajeerror like 'Proyecto:CymeRia.Controllers - Clase: FlashVentaController - Método: SetFlashCompetencia - Error: %'", antes));
        }
    }
}
