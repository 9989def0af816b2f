/*
 * Drives the new-client, prospect-visit and no-management endpoints over HTTP, then queries the
 * PostgreSQL tables directly to check what each request stored. The three builders at the top
 * return anonymous objects whose property names become the JSON keys the endpoints read. Their
 * coordinates, user and timestamps are fixed, so expected strings can be written out literally.
 * Each test sends its payload through Enviar and first reads the Error flag and MensajeError from
 * the JObject answer. It then checks rows keyed by values from Db.Unique, or by a random bigint,
 * so its queries only see its own data.
 */
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class ClienteTests
    {
        /// <summary>
        /// Builds one novelty. idClienteNuevo is a parameter because SetNovedadNoGestion links
        /// novelties to a given client id. When a novelty is nested under a client it is sent as
        /// "0", and the first test shows the stored row still joins to the newly created client.
        /// </summary>
        private static object Novedad(string idClienteNuevo, string idNovedad)
        {
            return new
            {
                idNovedad, idClienteNuevo, fechaVisita = "2026-12-14 09:00", idUsuarioMovil = "800123", fechaInicioMovil = "2026-12-14 09:00",
                fechaFinMovil = "2026-12-14 09:04", latitud = "4.6", longitud = "-74.1", fechaRecepcionMovil = "2026-12-14"
            };
        }

        /// <summary>
        /// Builds one sale line. cantidad defaults to "3", which is why the first test expects
        /// quantity 3 for P1 and 4 for P2. Passing null as producto triggers the "IdProducto es
        /// obligatorio" rule.
        /// </summary>
        private static object Venta(string producto, string cantidad = "3")
        {
            return new
            {
                IdProducto = producto, FechaCirculacion = "2026-12-14", CantidadVendida = cantidad, FechaVenta = "2026-12-14 09:02", ValorUnitarioVenta = "1500.5",
                Latitud = "4.6", Longitud = "-74.1", FechaInicioMovil = "2026-12-14 09:00", FechaFinMovil = "2026-12-14 09:04", IdUsuarioMovil = "800123", IdClienteNuevo = "0"
            };
        }

        /// <summary>
        /// Builds a full client payload with its nested lists. novedades may be an empty array. A
        /// null ventas makes the request fail, as the second test checks. The usuario argument is
        /// the value the update tests vary to make a client belong to a different user.
        /// </summary>
        private static object Cliente(string documento, string nombre, string usuario, object[] novedades, object[] ventas)
        {
            return new
            {
                idTipoDocumento = "CC", documento, nombre, establecimiento = "Tienda La Esquina", direccion = "Cl 10 # 4-20", ciudad = "11001", departamento = "11",
                telefono = "3001234567", secuencia = "7", idUsuarioMovil = usuario, latitud = "4.6", longitud = "-74.1", fechaInicioMovil = "2026-12-14 09:00",
                fechaFinMovil = "2026-12-14 09:10", idOrganizacionVentas = "1000", idOficinaVentas = "BOG", idGrupoVentas = "G1", idZonaVenta = "Z1", idCanalDistribucion = "10",
                NovedadesClienteNuevo = novedades, VentasClienteNuevo = ventas
            };
        }

        /// <summary>
        /// params lets a test post any number of items in one request; they reach Db.Post together
        /// as a single array.
        /// </summary>
        private static async Task<JObject> Enviar(System.Net.Http.HttpClient client, string ruta, params object[] items)
        {
            return await Db.Post(client, ruta, items);
        }

        [Fact]
        public async Task SetClienteNuevoGuardaClientesNovedadesYVentas()
        {
            string d1 = Db.Unique(), d2 = Db.Unique();
            // Both clients travel in one request; the second has no novelties and a single sale.
            var answer = await Enviar(Db.Client(Db.NuevoVendedor()), "Api/SetClienteNuevo",
                Cliente(d1, "Ana", "800123", new[] { Novedad("0", "N1") }, new[] { Venta("P1"), Venta("P2", "4") }),
                Cliente(d2, "Eva", "800123", new object[0], new[] { Venta("P3") }));

            Assert.False((bool)answer["Error"]);
            // The minutes-only fechaFinMovil comes back with seconds added, and tipocliente is
            // filled in as Nuevo by the server. The two flags read as t because concat_ws renders
            // PostgreSQL booleans that way.
            Assert.Equal("Ana|Nuevo|11001|2026-12-14 09:10:00|t|t", Db.Scalar("select concat_ws('|', nombre, tipocliente, ciudad, fechafinmovil, recibidomovil, envioservidor) from tbl_vtn_clientenuevo where documento = @p0", d1));
            // Ordering string_agg by idproducto makes the output deterministic. P1 carries the
            // default quantity 3, P2 the explicit 4, and both keep the same unit value.
            Assert.Equal("P1 3 1500.5 t,P2 4 1500.5 t", Db.Scalar("select string_agg(concat_ws(' ', idproducto, cantidadvendida, valorunitarioventa, enviadoservidor), ',' order by idproducto) from tbl_vtn_ventanuevo v join tbl_vtn_clientenuevo c on c.id = v.idclientenuevo where c.documento = @p0", d1));
            // The novelty was sent with idClienteNuevo "0", yet the join on c.id finds it, so the
            // stored row points at the client created in the same request.
            Assert.Equal("N1 t t", Db.Scalar("select concat_ws(' ', idnovedad, n.recibidomovil, n.enviadoservidor) from tbl_vtn_novedadnuevo n join tbl_vtn_clientenuevo c on c.id = n.idclientenuevo where c.documento = @p0", d1));
            // Only P3 joins to the second client, so the first client's sales are not attached to
            // it.
            Assert.Equal("P3", Db.Scalar("select string_agg(idproducto, ',') from tbl_vtn_ventanuevo v join tbl_vtn_clientenuevo c on c.id = v.idclientenuevo where c.documento = @p0", d2));
        }

        [Fact]
        public async Task SetClienteNuevoValidaNovedadesYVentasYSinListasNoGuarda()
        {
            string d1 = Db.Unique(), d2 = Db.Unique();
            var client = Db.Client(Db.NuevoVendedor());
            // One request carries a novelty whose id fails validation and a sale with no product.
            var invalido = await Enviar(client, "Api/SetClienteNuevo", Cliente(d1, "Ana", "800123", new[] { Novedad("0", "N123") }, new[] { Venta(null) }));
            // Here ventas is null and the novelties list is empty.
            var sinListas = await Enviar(client, "Api/SetClienteNuevo", Cliente(d2, "Eva", "800123", new object[0], null));

            Assert.True((bool)invalido["Error"]);
            // Messages from several failing rules are joined with "; ", with the novelty rule
            // first and the sale rule second.
            Assert.Equal("Ingrese un idNovedad válido; IdProducto es obligatorio", (string)invalido["MensajeError"]);
            Assert.True((bool)sinListas["Error"]);
            // A count of zero for both documents shows that a rejected request stores no client,
            // not even the parent row.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_clientenuevo where documento in (@p0, @p1)", d1, d2));
        }

        [Fact]
        public async Task SetActualizarClienteNuevoActualizaLosClientesDelVendedor()
        {
            string cedula = Db.NuevoVendedor();
            string d1 = Db.Unique(), d2 = Db.Unique();
            // Both clients are created under the vendor's own cedula, so the update below matches
            // both of them.
            await Enviar(Db.Client(cedula), "Api/SetClienteNuevo", Cliente(d1, "Ana", cedula, new object[0], new object[0]), Cliente(d2, "Eva", cedula, new object[0], new object[0]));

            var answer = await Enviar(Db.Client(cedula), "Api/SetActualizarClienteNuevo",
                Cliente(d1, "Ana Ruiz", cedula, new object[0], new object[0]), Cliente(d2, "Eva Ruiz", cedula, new object[0], new object[0]));

            Assert.False((bool)answer["Error"]);
            // The habilitado filter confirms the renamed rows are still enabled after the update.
            Assert.Equal("Ana Ruiz,Eva Ruiz", Db.Scalar("select string_agg(nombre, ',' order by nombre) from tbl_vtn_clientenuevo where documento in (@p0, @p1) and habilitado", d1, d2));
        }

        [Fact]
        public async Task SetActualizarClienteNuevoSinCoincidenciaNoActualizaNada()
        {
            string cedula = Db.NuevoVendedor();
            string d1 = Db.Unique(), d2 = Db.Unique();
            // The second client is stored under a different user than the posting vendor, so the
            // update below cannot match it.
            await Enviar(Db.Client(cedula), "Api/SetClienteNuevo", Cliente(d1, "Ana", cedula, new object[0], new object[0]), Cliente(d2, "Eva", "800123", new object[0], new object[0]));

            var answer = await Enviar(Db.Client(cedula), "Api/SetActualizarClienteNuevo",
                Cliente(d1, "Ana Ruiz", cedula, new object[0], new object[0]), Cliente(d2, "Eva Ruiz", cedula, new object[0], new object[0]));

            Assert.True((bool)answer["Error"]);
            // One unmatched client makes the whole request answer with this insertion message.
            Assert.Equal("No se pudo insertar el registro por favor intentar de nuevo.", (string)answer["MensajeError"]);
            // Both names stay unchanged, so the matching first client is not updated either.
            Assert.Equal("Ana,Eva", Db.Scalar("select string_agg(nombre, ',' order by nombre) from tbl_vtn_clientenuevo where documento in (@p0, @p1)", d1, d2));
        }

        /// <summary>
        /// fechaFin is a parameter so a test can send a date the server cannot parse.
        /// </summary>
        private static object Visita(string id, string usuario, string comentario, string fechaFin)
        {
            return new { IdContactoProspecto = id, idUsuarioMovil = usuario, comentarioVisita = comentario, latitud = "4.6", longitud = "-74.1", fechaFinMovil = fechaFin, fechaRecepcionMovil = "2026-12-14" };
        }

        [Fact]
        public async Task SetVisitaProspectoGuardaLaVisitaEnCadaProspecto()
        {
            string cedula = Db.NuevoVendedor();
            string p1 = Db.Unique(), p2 = Db.Unique(), desconocido = Db.Unique();
            // The rows start with fechainiciomovil set; the check below finds p1 only if the visit
            // cleared that column.
            Db.Scalar("insert into tbl_vtn_clienteprospecto (idcontactoprospecto, nombrecliente, fechainiciomovil) values (@p0, 'Ana', now()), (@p1, 'Eva', now())", p1, p2);

            // The third visit names a prospect that was never inserted.
            var answer = await Enviar(Db.Client(cedula), "Api/setVisitaProspecto",
                Visita(p1, cedula, "Interesado", "2026-12-14"), Visita(p2, cedula, "Volver", "2026-12-15"), Visita(desconocido, cedula, "Nadie", "2026-12-15"));

            Assert.False((bool)answer["Error"]);
            // The expected text shows a date-only fechaFinMovil stored at midnight. horacontacto
            // is compared with the test machine's local hour at the moment the assertion runs.
            Assert.Equal("Ana|Interesado|4.6|-74.1|2026-12-14 00:00:00|" + cedula + "|" + System.DateTime.Now.Hour,
                Db.Scalar("select concat_ws('|', nombrecliente, comentariovisita, latitud, longitud, fechafinmovil, idusuariomovil, horacontacto) from tbl_vtn_clienteprospecto where idcontactoprospecto = @p0 and fechainiciomovil is null", p1));
            Assert.Equal("Volver", Db.Scalar("select comentariovisita from tbl_vtn_clienteprospecto where idcontactoprospecto = @p0", p2));
            // The unknown prospect neither causes an error nor gets a row created for it.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_clienteprospecto where idcontactoprospecto = @p0", desconocido));
        }

        [Fact]
        public async Task SetVisitaProspectoConFechaInvalidaNoGuardaNada()
        {
            string cedula = Db.NuevoVendedor();
            string p1 = Db.Unique(), p2 = Db.Unique();
            Db.Scalar("insert into tbl_vtn_clienteprospecto (idcontactoprospecto, nombrecliente) values (@p0, 'Ana'), (@p1, 'Eva')", p1, p2);

            // The second visit's date cannot be parsed, while p1's visit in the same request is
            // valid.
            var answer = await Enviar(Db.Client(cedula), "Api/setVisitaProspecto", Visita(p1, cedula, "Interesado", "2026-12-14"), Visita(p2, cedula, "Volver", "14/14/2026"));

            Assert.True((bool)answer["Error"]);
            // p1's valid visit is not saved either, as the final count shows.
            Assert.Equal("No se pudo realizar la insercion en la tabla de ClienteProspecto.", (string)answer["MensajeError"]);
            // So does a prospect whose lookup the database refuses.
            answer = await Enviar(Db.Client(cedula), "Api/setVisitaProspecto", Visita(p1, cedula, "Interesado", "2026-12-14"), Visita("P\0", cedula, "Volver", "2026-12-15"));
            Assert.True((bool)answer["Error"]);
            // This count covers both failed requests: neither prospect received a comment.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_clienteprospecto where idcontactoprospecto in (@p0, @p1) and comentariovisita is not null", p1, p2));
        }

        [Fact]
        public async Task SetNovedadNoGestionGuardaLasNovedades()
        {
            // The random bigint is turned into text because the payload sends ids as strings; the
            // queries parse it back with long.Parse to match the numeric column.
            string c = Db.Count("select floor(random() * 1000000000)::bigint").ToString();
            // Both novelties refer to the same client id.
            var answer = await Enviar(Db.Client(Db.NuevoVendedor()), "Api/SetNovedadNoGestion", Novedad(c, "N1"), Novedad(c, "N2"));

            Assert.False((bool)answer["Error"]);
            // fechaVisita gains seconds and the date-only fechaRecepcionMovil is stored at
            // midnight. Ordering by idnovedad puts N1 before N2.
            Assert.Equal("N1 2026-12-14 09:00:00 2026-12-14 00:00:00 800123,N2 2026-12-14 09:00:00 2026-12-14 00:00:00 800123",
                Db.Scalar("select string_agg(concat_ws(' ', idnovedad, fechavisita, fecharecepcionmovil, idusuariomovil), ',' order by idnovedad) from tbl_vtn_novedadnuevo where idclientenuevo = @p0", long.Parse(c)));
        }

        [Fact]
        public async Task SetNovedadNoGestionInvalidaRespondeYRegistraLaValidacion()
        {
            string c = Db.Count("select floor(random() * 1000000000)::bigint").ToString();
            // The expected log text embeds project, controller, method and the joined validation
            // messages, so the row must match character for character.
            const string registro = "select count(*) from tbl_vtn_ralrovex where mensajeerror = 'Proyecto: CymeRia.Controllers - Clase: NoGestionController - Método: SetNovedadNoGestion - Error: El idNovedad es obligatorio; Ingrese un fechaRecepcionMovil válido'";
            // Counting before and after isolates this request's log row from rows left by earlier
            // runs.
            long antes = Db.Count(registro);
            // The second object omits idNovedad and gives fechaRecepcionMovil a time part, while
            // its other dates are date-only.
            var answer = await Enviar(Db.Client(Db.NuevoVendedor()), "Api/SetNovedadNoGestion",
                Novedad(c, "N1"), new { idClienteNuevo = c, fechaVisita = "2026-12-14", idUsuarioMovil = "800123", fechaInicioMovil = "2026-12-14", fechaFinMovil = "2026-12-14", fechaRecepcionMovil = "2026-12-14 09:00" });

            Assert.True((bool)answer["Error"]);
            // Only these two rules fire, so date-only values pass for fechaVisita,
            // fechaInicioMovil and fechaFinMovil.
            Assert.Equal("El idNovedad es obligatorio; Ingrese un fechaRecepcionMovil válido", (string)answer["MensajeError"]);
            Assert.Equal(antes + 1, Db.Count(registro));
            // The valid first novelty is not stored either; the failure rejects the whole batch.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_novedadnuevo where idclientenuevo = @p0", long.Parse(c)));
        }
    }
}
