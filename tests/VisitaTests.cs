/*
 * Integration tests that post JSON arrays to the visit endpoints as a newly created seller, then
 * read the stored rows back with SQL. Each test makes its own seller and unique client or claim
 * ids, so rows from other tests never match its where clauses. Redotacion builds one restock item,
 * and Lineas flattens all of a seller's sale lines into one ordered string for the restock tests
 * to compare. Validation tests check that the response sets Error and joins its messages with
 * semicolons. The last test seeds a message with two recipients and reads it back through
 * MensajeService.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SyraTra.BLL;
using SyraTra.Model;
using Xunit;

namespace Tests
{
    public class VisitaTests
    {
        /// <summary>
        /// All fields are strings, so the API must parse the numbers and dates itself. Items with
        /// the same client, user and fechaFin share one header unless a test passes another end
        /// date.
        /// </summary>
        private static object Redotacion(string cliente, string cedula, string producto, string fechaFin = "2026-12-14")
        {
            return new
            {
                idCliente = cliente, observacion = "obs " + cliente, totalVenta = "1500.5", fechaVenta = "2026-12-13", idUsuarioMovil = cedula, latitud = "4.6", longitud = "-74.1",
                idProducto = producto, valorUnitarioVenta = "500.25", cantidad = "3", idEdicionMedios = "E1", fechaFinMovil = fechaFin, fechaInicioMovil = "2026-12-14"
            };
        }

        /// <summary>
        /// Orders lines by header id and then by product, so lines under an earlier header sort
        /// before lines under a later one.
        /// </summary>
        private const string Lineas = "select string_agg(concat_ws(' ', r.idcliente, v.idproducto, v.cantidad, v.valorunitarioventa), '; ' order by r.id, v.idproducto) " +
                                      "from tbl_vtn_redotacion r join tbl_vtn_redotacionventa v on v.idredotacion = r.id where r.idusuariomovil = @p0";

        [Fact]
        public async Task SetNoGestionGuardaLosReportes()
        {
            string cedula = Db.NuevoVendedor(), cliente = Db.Unique();
            // The second item leaves out the optional fields, so concat_ws drops its null columns
            // and its part of the expected string ends at the user id.
            JObject answer = await Db.Post(Db.Client(cedula), "Api/SetNoGestion", new object[]
            {
                new { idCliente = cliente, idNovedadNoGestion = "007", idUsuarioMovil = cedula, fechaInicioMovil = "2026-12-14 08:00", latitud = "4.6", fechaRecepcionMovil = "2026-12-14" },
                new { idCliente = cliente, idNovedadNoGestion = "2", idUsuarioMovil = cedula }
            });

            Assert.False((bool)answer["Error"]);
            // A date-only reception value comes back with a midnight time, and ordering by id
            // keeps the posted order.
            Assert.Equal($"007 {cedula} 2026-12-14 08:00:00 4.6 2026-12-14 00:00:00; 2 {cedula}",
                Db.Scalar("select string_agg(concat_ws(' ', idnovedadnogestion, idusuariomovil, fechainiciomovil, latitud, fecharecepcionmovil), '; ' order by id) from tbl_vtn_nogestion where idcliente = @p0", cliente));
        }

        [Fact]
        public async Task SetReclamoEscribeLaSolucionEnElReclamoQueCoincide()
        {
            // otro is never inserted, so it stands for a claim with no matching row.
            string cedula = Db.NuevoVendedor(), a = Db.Unique(), b = Db.Unique(), otro = Db.Unique();
            Db.Scalar("insert into tbl_vtn_reclamos (idcontactoreclamo, estado, observacionescontacto) values (@p0, 'Abierto', 'llamar'), (@p1, 'Abierto', 'llamar')", a, b);
            JObject answer = await Db.Post(Db.Client(cedula), "Api/SetReclamo", new object[]
            {
                new { idContactoReclamo = a, solucionReclamo = "Entregado", latitud = "4.6", longitud = "-74.1", fechaInicioMovil = "2026-12-14 08:00", fechaFinMovil = "2026-12-14 08:05", idUsuarioMovil = cedula },
                new { idContactoReclamo = b, solucionReclamo = "Repuesto", idUsuarioMovil = cedula },
                new { idContactoReclamo = otro, solucionReclamo = "Nadie", idUsuarioMovil = cedula }
            });

            Assert.False((bool)answer["Error"]);
            const string reclamo = "select concat_ws(' ', observacionessolucion, estado, observacionescontacto, latitud, fechafinmovil, idusuariomovil, recibidomovil, fecharecepcionmovil > now() - interval '1 hour') from tbl_vtn_reclamos where idcontactoreclamo = @p0";
            // estado and observacionescontacto keep their seeded values. The final t checks that
            // the server stamped the reception time within the last hour.
            Assert.Equal($"Entregado Abierto llamar 4.6 2026-12-14 08:05:00 {cedula} t t", Db.Scalar(reclamo, a));
            // Fields missing from this item stay null and vanish from concat_ws.
            Assert.Equal($"Repuesto Abierto llamar {cedula} t t", Db.Scalar(reclamo, b));
            // A claim id with no matching row is skipped rather than inserted.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_reclamos where idcontactoreclamo = @p0", otro));
            // An end date that cannot be parsed makes the call report an error.
            answer = await Db.Post(Db.Client(cedula), "Api/SetReclamo", new[] { new { idContactoReclamo = a, solucionReclamo = "Otra", fechaFinMovil = "14/14/2026" } });
            Assert.True((bool)answer["Error"]);
        }

        [Fact]
        public async Task SetRedotacionGuardaUnaCabeceraPorClienteYSusVentas()
        {
            string cedula = Db.NuevoVendedor(), a = Db.Unique(), b = Db.Unique();
            // Client a gets one header with two sale lines, and b gets a second header.
            JObject answer = await Db.Post(Db.Client(cedula), "Api/SetRedotacion", new[] { Redotacion(a, cedula, "P1"), Redotacion(a, cedula, "P2"), Redotacion(b, cedula, "P1") });

            Assert.False((bool)answer["Error"]);
            Assert.Equal($"{a} P1 3 500.25; {a} P2 3 500.25; {b} P1 3 500.25", Db.Scalar(Lineas, cedula));
            // Header values come from a's first item. t f t means sent by mobile, not yet sent by
            // server, and received within the hour.
            Assert.Equal($"obs {a} 1500.5 2026-12-13 00:00:00 2026-12-14 00:00:00 -74.1 t f t",
                Db.Scalar("select concat_ws(' ', observacion, totalventa, fechaventa, fechafinmovil, longitud, enviadomovil, enviadoservidor, fecharecepcionmovil > now() - interval '1 hour') from tbl_vtn_redotacion where idcliente = @p0", a));
        }

        [Fact]
        public async Task SetRedotacionUsaLaCabeceraExistente()
        {
            string cedula = Db.NuevoVendedor(), a = Db.Unique();
            HttpClient client = Db.Client(cedula);
            // This header is reused by later items that have the same user, client and end date.
            await Db.Post(client, "Api/SetRedotacion", new[] { Redotacion(a, cedula, "P1") });
            // The same user, store and end date add to that header, also after a new one; another end date opens a new one.
            await Db.Post(client, "Api/SetRedotacion", new[] { Redotacion(a, cedula, "P2"), Redotacion(a, cedula, "P3", "2026-12-15"), Redotacion(a, cedula, "P4") });
            // P4 follows P2 because both join the first header, while P3 has another end date,
            // gets a later header id and sorts last.
            Assert.Equal($"{a} P1 3 500.25; {a} P2 3 500.25; {a} P4 3 500.25; {a} P3 3 500.25", Db.Scalar(Lineas, cedula));
            Assert.Equal(2, Db.Count("select count(*) from tbl_vtn_redotacion where idcliente = @p0", a));
        }

        [Fact]
        public async Task ValidacionDeNoGestionYRedotacion()
        {
            string cedula = Db.NuevoVendedor();
            HttpClient client = Db.Client(cedula);
            // Both faults in one item are reported together, in field order.
            JObject answer = await Db.Post(client, "Api/SetNoGestion", new[] { new { idCliente = "C1", idNovedadNoGestion = "0071", idUsuarioMovil = (string)null } });
            Assert.True((bool)answer["Error"]);
            Assert.Equal("Ingrese un idNovedadNoGestion válido; El idUsuarioMovil es obligatorio", (string)answer["MensajeError"]);

            string cliente = Db.Unique();
            // JObject lets the test set a null and a date with a time, which the builder cannot
            // express.
            JObject item = JObject.FromObject(Redotacion(cliente, cedula, "P1"));
            item["observacion"] = null;
            item["fechaVenta"] = "2026-12-13 10:00";
            answer = await Db.Post(client, "Api/SetRedotacion", new[] { item });
            Assert.True((bool)answer["Error"]);
            Assert.Equal("El idCliente es observacion; Ingrese un fechaVenta válido", (string)answer["MensajeError"]);
            // A failed validation writes no header for this client.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_redotacion where idcliente = @p0", cliente));
        }

        [Fact]
        public async Task SetPruebaPostLeeLosMensajesConRemitenteYDestinatarios()
        {
            string a = Db.NuevoVendedor(), b = Db.NuevoVendedor(), texto = "Hola " + Db.Unique();
            // The web user's name is "w" plus the first seller's cedula, so the sender name can be
            // checked below.
            object web = Db.Scalar("insert into tbl_vtn_usuarioweb (usuario, habilitado, rol) values (@p0, true, 1) returning id", "w" + a);
            long id = (long)Db.Scalar("insert into tbl_vtn_mensaje (idremitente, mensaje, fechaenvio) values (@p0, @p1, now()) returning id", web, texto);
            Db.Scalar("insert into tbl_vtn_mensajedestinatario (idmensaje, iddestinatario) values (@p0, @p1), (@p0, @p2)", id, a, b);
            // Database time before the call, used to bound the search for error rows written
            // during it.
            DateTime antes = (DateTime)Db.Scalar("select now()::timestamp");

            JObject answer = await Db.Post(Db.Client(a), "Api/SetPruebaPost", new { IdPedido = "1" });
            Assert.True((bool)answer["Error"]);
            Assert.Equal("  Entro al metodo - Try - Paso consulta - Final", (string)answer["MensajeError"]);
            // No row mentioning SelectMensaje may appear in tbl_vtn_ralrovex after antes.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_ralrovex where fecha >= @p0 and mensajeerror like '%Método: SelectMensaje -%'", antes));

            // Reads through the service layer and picks the seeded message by its returned id.
            MensajeModel mensaje = new MensajeService().ObtenerListaMensajeService().Single(m => m.IdMensaje == id);
            Assert.Equal(texto + " w" + a, mensaje.mensaje + " " + mensaje.NombreWeb);
            // Sorting makes the comparison independent of the order in which recipients come back.
            Assert.Equal(new[] { a + " Ana Ruiz", b + " Ana Ruiz" }.OrderBy(s => s), mensaje.listaUsuarioMensaje.Select(u => u.IdUsuarioMovil + " " + u.NombreUsuarioMovil).OrderBy(s => s));
        }
    }
}
