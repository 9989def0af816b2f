/*
 * Checks the read endpoints: rows are seeded straight into the tables with SQL, each endpoint is
 * called as a seller, and a flattened text of the answer is compared. Get and Post both go through
 * Leer, so every answer reaches the assertions as a JToken. Campos turns one object or an array
 * into a sorted line of fields, which keeps each assertion independent of the row order the API
 * uses. The seeding helpers return the keys they generate, so each test can match or filter
 * exactly the rows it made. The last tests cover unknown sellers, date and seller filters, and how
 * validation failures are logged.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class LecturaTests
    {
        /// <summary>
        /// An answer that is the JSON null arrives here as a token of type Null. That is how the
        /// no-data cases below are recognised.
        /// </summary>
        private static async Task<JToken> Leer(HttpResponseMessage respuesta)
        {
            // Dates stay as the text the API wrote.
            return JsonConvert.DeserializeObject<JToken>(await respuesta.Content.ReadAsStringAsync(), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
        }

        private static async Task<JToken> Get(HttpClient client, string ruta)
        {
            return await Leer(await client.GetAsync(ruta));
        }

        private static async Task<JToken> Post(HttpClient client, string ruta, object body)
        {
            // A null body is sent as empty text content rather than JSON. Jet is called this way,
            // with only a query string.
            return await Leer(await client.PostAsync(ruta, body == null ? new StringContent("") : Db.Json(body)));
        }

        /// <summary>The named fields of each item ordered by the first, "-" for null, a space between fields and "; " between items.</summary>
        private static string Campos(JToken items, params string[] nombres)
        {
            // A single object is wrapped in an array, so one-object answers read the same way.
            // Sorting compares the first field as text, so numbers order by their digits: 12 comes
            // before 40, but 100 would also come before 12.
            return string.Join("; ", (items is JArray ? items.Children().ToArray() : new[] { items }).OrderBy(i => (string)i[nombres[0]])
                .Select(i => string.Join(" ", nombres.Select(n => (string)i[n] ?? "-"))));
        }

        private static long Id()
        {
            // floor of random() * 2e9 stays below the int range limit, which the ::int casts in
            // TipoDia and in the web-user inserts rely on.
            return Db.Count("select floor(random() * 2e9)::bigint");
        }

        private static long TipoDia(string nombre)
        {
            long id = Id();
            // The insert is positional, so the id goes in the first column of tbl_vtn_tipodia and
            // the name in the second.
            Db.Scalar("insert into tbl_vtn_tipodia values (@p0::int, @p1)", id, nombre);
            return id;
        }

        private static long Pedido(string tienda, string zona, string producto, string edicion, string fecha, long tipoDia, int entregada, double precio = 2500)
        {
            // @p4 fills both the publication and the delivery date. Returned quantity, adjustments
            // and invoice are 0 and the unit value is fixed, so only store, zone, product,
            // edition, day type, delivered quantity and public price vary between tests. The
            // random key comes back through returning id.
            return Db.Count("insert into tbl_vtn_pedido (id, destinatariomercancia, idzonaventa, posicionorden, idproducto, idedicionmedios, fechapublicacion, fechaentrega, idtipodia, " +
                            "cantidadentregada, cantidaddevuelta, ajustes, valorunitario, idfactura, precioventapublico) values (floor(random() * 1e15)::bigint, @p0, @p1, 1, @p2, @p3, " +
                            "@p4::timestamp, @p4::timestamp, @p5::int, @p6, 0, 0, 1800, 0, @p7) returning id", tienda, zona, producto, edicion, fecha, tipoDia, entregada, precio);
        }

        private static void Devolucion(long pedido, int cantidad, string cedula, string fecha)
        {
            // A return belongs to an order and to the seller in idusuariomovil. Resumen groups
            // returns by their reception time, as the filtering test shows with a return dated
            // weeks after its order.
            Db.Scalar("insert into tbl_vtn_ventadevolucion (idpedido, cantidaddevuelta, idusuariomovil, fecharecepcionmovil) values (@p0, @p1, @p2, @p3::timestamp)", pedido, cantidad, cedula, fecha);
        }

        private static long Pago(string cedula, double efectivo, double abono, string fecha)
        {
            // Every payment is made for store 'T1'. The seller and the reception time decide which
            // summary a payment falls into. Efectivo and valorabono are summed separately.
            return Db.Count("insert into tbl_vtn_pagos (idpago, efectivo, valorabono, idcliente, fecharecepcionmovil, idusuariomovil) values (floor(random() * 1e15)::bigint, @p0, @p1, 'T1', @p2::timestamp, @p3) returning idpago",
                            efectivo, abono, fecha, cedula);
        }

        private static long Mensaje(long remitente, string texto, string antiguedad, string destinatario, bool leido = false)
        {
            // fechaenvio is set back from the database's now() by the given interval, so a
            // message's age is relative to the server clock. The recipient row is positional:
            // message id, recipient, read flag.
            long id = Db.Count("insert into tbl_vtn_mensaje (id, idremitente, mensaje, fechaenvio) values (floor(random() * 1e15)::bigint, @p0::int, @p1, now() - @p2::interval) returning id", remitente, texto, antiguedad);
            Db.Scalar("insert into tbl_vtn_mensajedestinatario values (@p0, @p1, @p2)", id, destinatario, leido);
            return id;
        }

        private static object Resumen(string cedula, string desde, string hasta, string zona = null)
        {
            // idZonaVenta stays null unless a zone is given. Resumen is called without a zone,
            // while DevolucionResumen gets one.
            return new { fechaDesde = desde, fechaHasta = hasta, idUsuarioMovil = cedula, idZonaVenta = zona };
        }

        [Fact]
        public async Task JetMarcaLoPendienteDeLaZonaDelVendedor()
        {
            string cedula = Db.NuevoVendedor(), zona = Db.Unique(6), tienda = Db.Unique(), contrato = Db.Unique();
            Db.Scalar("update tbl_vtn_usuariomovil set idzonaventa = @p0 where cedulausuario = @p1", zona, cedula);
            // a and b are orders in the seller's zone. otra is the same kind of order in another
            // zone and serves as the control.
            long a = Pedido(tienda, zona, "P1", "E1", "2026-12-14", 1, 10), b = Pedido(tienda, zona, "P2", "E2", "2026-12-14", 1, 5), otra = Pedido(tienda, Db.Unique(6), "P1", "E1", "2026-12-14", 1, 5);
            Db.Scalar("insert into tbl_vtn_cliente (id, destinatariomercancia, idruta, cupocredito, cupoconsumido, estadocontrato, idzonaventa) values (floor(random() * 1e15)::bigint, @p0, '1', 0, 0, 1, @p1)", tienda, zona);
            Db.Scalar("insert into tbl_vtn_cupos (contrato, idedicionmedios, fechacupo, idtipodia, cantidad, idzonaventa) values (@p0, 'E1', now(), 1, 10, @p1)", contrato, zona);

            JToken answer = await Post(Db.Client(cedula), "Api/Jet?usuario=" + cedula, null);

            Assert.False((bool)answer["Error"]);
            // marcado is the SQL condition for a row Jet has flagged: enviadomovil is true and the
            // server download time lies within the last hour.
            const string marcado = "coalesce(enviadomovil, false) and fechadescargaservidor > now() - interval '1 hour'";
            // Ordering by id <> @p0, then id <> @p1, sorts false before true, which lists a, b,
            // otra in that order. 'true true false' therefore means both zone orders were flagged
            // and the other zone's order was not.
            Assert.Equal("true true false", Db.Scalar($"select string_agg(({marcado})::text, ' ' order by id <> @p0, id <> @p1) from tbl_vtn_pedido where id in (@p0, @p1, @p2)", a, b, otra));
            Assert.Equal(1, Db.Count($"select count(*) from tbl_vtn_cliente where destinatariomercancia = @p0 and {marcado}", tienda));
            Assert.Equal(1, Db.Count($"select count(*) from tbl_vtn_cupos where contrato = @p0 and {marcado}", contrato));
            // The sync log step is the procedure name followed by the seller's id. Exactly one
            // successful row is expected.
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_logsincronizacion where pasoprocesosincronizacion = @p0 and ejecucionexitosa", "sp_GenerarJetVTN " + cedula));
        }

        [Fact]
        public async Task SetImpresionDevuelveElSoporteDeLaTienda()
        {
            string cedula = Db.NuevoVendedor(), tienda = Db.Unique(12);
            Db.Scalar("insert into tbl_vtn_soporteimpresion (usuario, cliente, impresion, fecha) values ('u', @p0, 'ZEBRA-QL420', '2026-12-14 08:00:00')", tienda);
            Db.Scalar("insert into tbl_vtn_cliente (id, destinatariomercancia, nombredestinatariomercancia, cupocredito, cupoconsumido, estadocontrato) values (floor(random() * 1e15)::bigint, @p0, 'Tienda Cien', 0, 0, 1)", tienda);

            JToken answer = await Post(Db.Client(cedula), "Api/SetImpresion", new { CodigoCliente = tienda });

            // The stored print time comes back as Unix milliseconds, read as UTC. nombreDestinario
            // carries the store name taken from tbl_vtn_cliente.
            Assert.Equal($"ZEBRA-QL420 {tienda} Tienda Cien {new DateTimeOffset(2026, 12, 14, 8, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds()}", Campos(answer, "Impresion", "Cliente", "nombreDestinario", "Fecha"));
        }

        [Fact]
        public async Task InventarioDevuelveLasExistenciasDelAlmacen()
        {
            string cedula = Db.NuevoVendedor(), almacen = Db.Unique(4), centro = Db.Unique(4), producto = Db.Unique(), e1 = Db.Unique(), e2 = Db.Unique();
            Db.Scalar("insert into tbl_vtn_producto (idproducto, deproducto, tarifalva) values (@p0, 'Diario', 0)", producto);
            Db.Scalar("insert into tbl_vtn_edicionmedios values (@p0, 'Diario 14 dic'), (@p1, 'Revista')", e1, e2);
            // Two stock rows for the same centre and warehouse, positional as centre, warehouse,
            // edition, quantity: 40 of e1 and 12 of e2.
            Db.Scalar("insert into tbl_vtn_inventarios values (@p0, @p1, @p2, 40), (@p0, @p1, @p3, 12)", centro, almacen, e1, e2);
            Pedido("T1", "Z", producto, e1, "2026-12-07", 1, 5, 2000);
            // e1 gets two orders with different publication dates and prices, so the answer shows
            // which order the edition takes its data from. e2 gets none.
            Pedido("T1", "Z", producto, e1, "2026-12-14", 1, 5, 2500);

            JArray answer = (JArray)await Get(Db.Client(cedula), $"Api/Inventario?idAlmacen={almacen}&idCentroDistribucion={centro}");

            // The latest order of an edition gives its product, price and publication date; an edition with no order has none.
            Assert.Equal($"12 {e2} Revista - - 0 - {almacen} {centro}; 40 {e1} Diario 14 dic {producto} Diario 2500 2026-12-14T00:00:00 {almacen} {centro}",
                Campos(answer, "CantidadDisponible", "IdEdicionMedios", "DeEdicionMedios", "IdProducto", "DeProducto", "Precio", "FechaPublicacion", "IdAlmacen", "IdCentroDistribucion"));
        }

        [Fact]
        public async Task MensajeDevuelveLosMensajesDelVendedor()
        {
            string cedula = Db.NuevoVendedor(), web = "w" + Db.Unique();
            long remitente = Id();
            // The sender is registered as a web user, so Remitente can show its user name.
            Db.Scalar("insert into tbl_vtn_usuarioweb (id, usuario, habilitado, rol) values (@p0::int, @p1, true, 1)", remitente, web);
            // a is a day old and unread, b an hour old and already read. Both are for this seller.
            long a = Mensaje(remitente, "Recoger", "1 day", cedula), b = Mensaje(remitente, "Visitar", "1 hour", cedula, true);

            JArray answer = (JArray)await Get(Db.Client(cedula), "Api/Mensaje?usuario=" + cedula);

            // Sorting by Texto puts Recoger before Visitar. Leido is a boolean, and casting it to
            // string gives False or True.
            Assert.Equal($"Recoger {a} {remitente} {web} {cedula} False; Visitar {b} {remitente} {web} {cedula} True",
                Campos(answer, "Texto", "Id", "IdRemitente", "Remitente", "IdDestinatario", "Leido"));
        }

        [Fact]
        public async Task DevolucionResumenSumaLosPedidosDeLaZona()
        {
            string cedula = Db.NuevoVendedor(), zona = Db.Unique(6), a = Db.Unique(), b = Db.Unique(), c = Db.Unique(), pa = Db.Unique(), pb = Db.Unique();
            long lunes = TipoDia("Lunes");
            Db.Scalar("insert into tbl_vtn_producto (idproducto, deproducto, tarifalva) values (@p0, 'Diario', 0), (@p1, 'Revista', 0)", pa, pb);
            // There are five stores in the zone, on routes 1, 1, 2, 4 and 5. The expected route
            // counts 2 1 0 1 are a and b on route 1, c on route 2, none on route 3 and one store
            // on route 4. The route-5 store shows in no column.
            foreach (var (tienda, ruta) in new[] { (a, "1"), (b, "1"), (c, "2"), (Db.Unique(), "4"), (Db.Unique(), "5") })
                Db.Scalar("insert into tbl_vtn_cliente (id, destinatariomercancia, idruta, cupocredito, cupoconsumido, estadocontrato, idzonaventa) values (floor(random() * 1e15)::bigint, @p0, @p1, 0, 0, 1, @p2)", tienda, ruta, zona);
            // a and b have returns on Lunes orders of the same date: 10+6=16 dispatched and 3+2=5
            // returned. c's order is of another product, day type and date, so it only adds to the
            // totals.
            Devolucion(Pedido(a, zona, pa, "E1", "2026-11-10", lunes, 10), 3, cedula, "2026-11-10 10:00");
            Devolucion(Pedido(b, zona, pa, "E1", "2026-11-10", lunes, 6), 2, cedula, "2026-11-10 11:00");
            Devolucion(Pedido(c, zona, pb, "E2", "2026-11-05", 1, 4), 1, cedula, "2026-11-06 09:00");
            Pago(cedula, 1000, 4000, "2026-11-10 10:05");
            Pago(cedula, 500, 1500, "2026-11-11 10:05");

            // TotalCobros 5500 is the two valorabono amounts, 4000+1500, with the cash left out.
            // TotalDevuelta 6 is 3+2+1 and TotalDespachos 20 is 10+6+4.
            JToken answer = await Post(Db.Client(cedula), "Api/DevolucionResumen", Resumen(cedula, "2026-11-01", "2026-11-30", zona));

            // The first row is the newest delivery date; the route counts and totals cover the whole period.
            Assert.Equal("Diario 2026-11-10 Lunes 5 16 2 1 0 1 2 1 0 0 5500 6 20", Campos(answer, "DeProducto", "FechaEntrega", "Dia", "cantidadDevuelta", "cantidadDespachada",
                "ClientesRuta1", "ClientesRuta2", "ClientesRuta3", "ClientesRuta4", "ClientesVisitadosRuta1", "ClientesVisitadosRuta2", "ClientesVisitadosRuta3", "ClientesVisitadosRuta4",
                "TotalCobros", "TotalDevuelta", "TotalDespachos"));
        }

        [Fact]
        public async Task ResumenSumaLaGestionDelVendedorPorDia()
        {
            string cedula = Db.NuevoVendedor(), x = Db.Unique(), y = Db.Unique();
            // The day types are named Lunes and Jueves Elenco, and the answer splits returns into
            // DevolucionLunes and DevolucionJuevesElenco by those names.
            long lunes = Pedido("T1", "Z", "P1", "E1", "2026-11-09", TipoDia("Lunes"), 10), elenco = Pedido("T1", "Z", "P2", "E2", "2026-11-05", TipoDia("Jueves Elenco"), 10);
            Devolucion(lunes, 3, cedula, "2026-11-10 10:00");
            Devolucion(elenco, 2, cedula, "2026-11-10 11:00");
            Devolucion(lunes, 4, cedula, "2026-11-11 09:00");
            long pago = Pago(cedula, 1000, 4000, "2026-11-10 10:05");
            Pago(cedula, 500, 1500, "2026-11-10 12:00");
            // Both inserts are positional and hang off the first payment's id: one cheque of 700
            // and one consignment of 300.
            Db.Scalar("insert into tbl_vtn_cheque values (@p0, 'CH1', 1, 700, '2026-11-10'); insert into tbl_vtn_consignacionpago values (@p0, 300, 'C1', null, 1, 1)", pago);
            Db.Scalar("insert into tbl_vtn_redotacion (idcliente, totalventa, fechaventa, idusuariomovil, fecharecepcionmovil) values ('T1', 2500, '2026-11-10', @p0, '2026-11-10 15:00')", cedula);
            // x is updated twice and y once on the same day. The expected ClientesModificados of 2
            // shows that each client is counted once.
            Db.Scalar("insert into tbl_vtn_actualizaciondatos (idcliente, idusuariomovil, fecharecepcionmovil) values (@p1, @p0, '2026-11-10 08:00'), (@p1, @p0, '2026-11-10 09:00'), (@p2, @p0, '2026-11-10 09:00')", cedula, x, y);
            Db.Scalar("insert into tbl_vtn_nogestion (idcliente, idusuariomovil, fecharecepcionmovil) values (@p1, @p0, '2026-11-11 08:00')", cedula, x);

            JToken answer = await Post(Db.Client(cedula), "Api/Resumen", Resumen(cedula, "2026-11-01", "2026-11-30"));

            // On the first day, TotalDevuelto 5 is 3+2, TotalEfectivo 1500 is 1000+500 and
            // TotalAbonadoClientes 5500 is 4000+1500. The second day has only the return of 4 and
            // one no-management record, so its other columns are null and print '-'.
            Assert.Equal("2026-11-10T00:00:00 5 3 2 1500 5500 700 300 2500 2 -; 2026-11-11T00:00:00 4 4 - - - - - - - 1",
                Campos(answer, "Fecha", "TotalDevuelto", "DevolucionLunes", "DevolucionJuevesElenco", "TotalEfectivo", "TotalAbonadoClientes",
                    "TotalCheques", "TotalConsignacion", "TotalRedotacion", "ClientesModificados", "ClientesConNovedad"));
        }

        [Fact]
        public async Task LasLecturasFiltranPorVendedorYFechas()
        {
            string cedula = Db.NuevoVendedor(), otro = Db.NuevoVendedor(), zona = Db.Unique(6);
            HttpClient client = Db.Client(cedula);
            long remitente = Id();
            Db.Scalar("insert into tbl_vtn_usuarioweb (id, usuario, habilitado, rol) values (@p0::int, 'w', true, 1)", remitente);
            Mensaje(remitente, "nuevo", "2 months -1 day", cedula);
            Mensaje(remitente, "viejo", "2 months 1 day", cedula);
            Mensaje(remitente, "ajeno", "1 hour", otro);
            // Only 'nuevo' comes back. The cut-off therefore lies between its age and that of
            // 'viejo', around two months, and the message for the other seller is left out.
            Assert.Equal("nuevo", Campos(await Get(client, "Api/Mensaje?usuario=" + cedula), "Texto"));

            // Returns and payments of another seller or outside the dates are left out, and so are orders delivered outside them.
            long pedido = Pedido("T1", zona, "P1", "E1", "2026-10-10", 1, 10), fuera = Pedido("T1", zona, "P1", "E1", "2026-11-01", 1, 50);
            Devolucion(pedido, 3, cedula, "2026-10-30 10:00");
            Devolucion(pedido, 7, otro, "2026-10-30 10:00");
            Devolucion(fuera, 5, cedula, "2026-11-01 10:00");
            Pago(cedula, 0, 1000, "2026-10-10");
            Pago(cedula, 0, 999, "2026-11-01 10:00");
            Pago(otro, 0, 888, "2026-10-10");
            // The first row is the payment day, holding only 1000. The second is the return day,
            // holding only 3. The other seller's 7, the later return of 5 and the 999 and 888
            // payments are all excluded.
            Assert.Equal("2026-10-10T00:00:00 - 1000; 2026-10-30T00:00:00 3 -",
                Campos(await Post(client, "Api/Resumen", Resumen(cedula, "2026-10-01", "2026-10-31")), "Fecha", "TotalDevuelto", "TotalAbonadoClientes"));
            // Only pedido's return counts: 3 returned of 10 dispatched. TotalDespachos of 10
            // leaves out fuera's 50.
            Assert.Equal("3 10 1000 3 10", Campos(await Post(client, "Api/DevolucionResumen", Resumen(cedula, "2026-10-01", "2026-10-31", zona)),
                "cantidadDevuelta", "cantidadDespachada", "TotalCobros", "TotalDevuelta", "TotalDespachos"));
        }

        [Fact]
        public async Task UnVendedorOTiendaDesconocidosNoDevuelvenDatos()
        {
            string cedula = Db.NuevoVendedor(), nadie = "0" + Db.Unique(8), tienda = Db.Unique(12), almacen = Db.Unique(4), centro = Db.Unique(4);
            HttpClient client = Db.Client(cedula);
            // The answer reports that the user does not exist.
            Assert.Equal("True El usuario no existe.", Campos(await Post(client, "Api/Jet?usuario=" + nadie, null), "Error", "MensajeError"));
            // No sync log row is written for that user.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_logsincronizacion where pasoprocesosincronizacion = @p0", "sp_GenerarJetVTN " + nadie));

            Assert.Equal(JTokenType.Null, (await Post(client, "Api/SetImpresion", new { CodigoCliente = tienda })).Type);
            Assert.Equal(JTokenType.Null, (await Get(client, $"Api/Inventario?idAlmacen={almacen}&idCentroDistribucion={centro}")).Type);
            // SetImpresion and Inventario answer null for missing data. Each logs one message
            // naming the store or the two parameters, and the count of 2 covers both.
            Assert.Equal(2, Db.Count("select count(*) from tbl_vtn_ralrovex where mensajeerror in (@p0, @p1)", "No se encuentran en la vista vw_JET_tbl_vtn_SoporteImpresion el cliente : " + tienda,
                $"No se encontro lista con los parametros: idAlmacen: {almacen} idCentroDistribucion: {centro}"));

            // Mensaje and Resumen give an empty array for an unknown seller, whereas
            // DevolucionResumen gives null.
            Assert.Empty(await Get(client, "Api/Mensaje?usuario=" + nadie));
            Assert.Empty(await Post(client, "Api/Resumen", Resumen(nadie, "2026-10-01", "2026-10-31")));
            Assert.Equal(JTokenType.Null, (await Post(client, "Api/DevolucionResumen", Resumen(nadie, "2026-10-01", "2026-10-31", Db.Unique(6)))).Type);
        }

        [Fact]
        public async Task ValidacionDeLasConsultas()
        {
            string cedula = Db.NuevoVendedor(), tienda = Db.Unique(14);
            HttpClient client = Db.Client(cedula);
            const string inventario = "select count(*) from tbl_vtn_ralrovex where mensajeerror = 'Proyecto: CymeRia.Controllers - Clase: InventarioController - Método: SetInventario - Error: Ingrese un idAlmacen válido; El idCentroDistribucion es obligatorio'";
            // Counting before and after checks for exactly one new row, whatever earlier runs left
            // in the table. Leaving idCentroDistribucion out makes the logged message join both
            // complaints.
            long antes = Db.Count(inventario);
            Assert.Equal(JTokenType.Null, (await Get(client, "Api/Inventario?idAlmacen=" + Db.Unique(5))).Type);
            Assert.Equal(antes + 1, Db.Count(inventario));

            // A store code of more than 13 characters is not looked up, though the view holds it.
            Db.Scalar("insert into tbl_vtn_soporteimpresion (cliente, impresion) values (@p0, 'ZEBRA')", tienda);
            Assert.Equal(JTokenType.Null, (await Post(client, "Api/SetImpresion", new { CodigoCliente = tienda })).Type);
            // No log row ends with this store code, unlike the not-found message of the
            // unknown-store case.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_ralrovex where mensajeerror like '%' || @p0", tienda));

            foreach (string ruta in new[] { "Resumen", "DevolucionResumen" })
            {
                string registro = $"select count(*) from tbl_vtn_ralrovex where mensajeerror = 'Proyecto: CymeRia.Controllers - Clase: ResumenController - Método: {ruta}'";
                antes = Db.Count(registro);
                Assert.Equal(JTokenType.Null, (await Post(client, "Api/" + ruta, new { fechaDesde = "2026-10-01", idUsuarioMovil = "12345678901" })).Type);
                Assert.Equal(JTokenType.Null, (await Post(client, "Api/" + ruta, Resumen(cedula, "2026-10-01", "2026-10-31", "ZONA123"))).Type);
                // A request without fechaHasta and with an 11-character user, and a request with
                // zone ZONA123, must each answer null. Each adds one log row that names only the
                // controller method, so the count grows by exactly two.
                Assert.Equal(antes + 2, Db.Count(registro));
            }
        }
    }
}
