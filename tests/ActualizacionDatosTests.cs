/*
 * Exercises the phone endpoint Api/SetActualizacionCliente end to end. Each test posts one or more
 * customer-data updates as a single batch and reads the tables back with SQL. The checks cover the
 * stored fields and the links to catalog rows. They also check that a known customer is updated
 * while a new one is inserted, and that one bad item makes the whole batch store nothing and leave
 * a log entry.
 */
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class ActualizacionDatosTests
    {
        /// <summary>
        /// Builds one update as an anonymous object whose property names form the JSON body; only
        /// the customer, route and the three id lists vary, so every other field has a known value
        /// to check against.
        /// </summary>
        private static object Actualizacion(string cliente, string ruta, string[] galtatro, string[] competencia, string[] publicacion)
        {
            return new
            {
                IdCliente = cliente, TipoEstablecimiento = "TI", Area = "20", AtiendeDomicilio = "S", SectorInfluencia = "01", HorarioApertura = "07:00",
                HorarioCierre = "20:00", ExhibicionGaltatro = "S", Direccion = "Cra 7 # 12-30", Telefono = "3001234567", Propietario = "Luis Gómez",
                Ruta = ruta, Rutero = "R1", DiaCierreLunes = "N", DiaCierreMartes = "N", DiaCierreMiercoles = "N", DiaCierreJueves = "N",
                DiaCierreViernes = "N", DiaCierreSabado = "N", DiaCierreDomingo = "S", IdUsuarioMovil = "800123", Latitud = "4.6", Longitud = "-74.1",
                FechaInicioMovil = "2026-12-14 08:00", FechaFinMovil = "2026-12-14 08:05", FechaRecepcionMovil = "2026-12-14", FechaEnvioServidor = "2020-01-01",
                ListaIdMaterialPopGaltatro = galtatro, ListaIdMaterialPopCompetencia = competencia, ListaIdPublicacion = publicacion
            };
        }

        /// <summary>
        /// Each call registers a new seller and sends all the updates as one array, so the items of
        /// one call form one batch; the reply carries Error and MensajeError.
        /// </summary>
        private static async Task<JObject> Enviar(params object[] actualizaciones)
        {
            return await Db.Post(Db.Client(Db.NuevoVendedor()), "Api/SetActualizacionCliente", actualizaciones);
        }

        /// <summary>
        /// Adds one row to each catalog table and returns their ids in the order galtatro,
        /// competencia, publicacion, which is how the tests index the result.
        /// </summary>
        private static string[] Materiales()
        {
            string g = Db.Unique(), c = Db.Unique(), p = Db.Unique();
            Db.Scalar("insert into tbl_vtn_materialpopgaltatro values (@p0, 'Afiche')", g);
            Db.Scalar("insert into tbl_vtn_materialpopcompetencia values (@p0, 'Cenefa')", c);
            Db.Scalar("insert into tbl_vtn_publicacion values (@p0, 'Diario')", p);
            return new[] { g, c, p };
        }

        /// <summary>
        /// Packs a customer's three link counts into one number: galtatro times 100, plus
        /// competencia times 10, plus publicacion; counts of 1, 1 and 1 read 111. It stays readable
        /// only while each count is below 10.
        /// </summary>
        private const string Vinculos = "select (select count(*) from tbl_vtn_actualizaciondatosmaterialpopgaltatro where id = a.id) * 100" +
            " + (select count(*) from tbl_vtn_actualizaciondatosmaterialpopcompetencia where id = a.id) * 10" +
            " + (select count(*) from tbl_vtn_actualizaciondatospublicacion where id = a.id) from tbl_vtn_actualizaciondatos a where idcliente = @p0";

        [Fact]
        public async Task SetActualizacionClienteGuardaLosDatosYSusVinculos()
        {
            string[] m1 = Materiales(), m2 = Materiales();
            string cliente1 = Db.Unique(), cliente2 = Db.Unique();

            var answer = await Enviar(
                Actualizacion(cliente1, "RU1", new[] { m1[0] }, new[] { m1[1] }, new[] { m1[2] }),
                Actualizacion(cliente2, "RU2", new[] { m2[0] }, new[] { m2[1], "no-existe" }, new string[0]));

            Assert.False((bool)answer["Error"]);
            // PostgreSQL renders the end time with seconds and the booleans as t or f, so the row
            // is marked received and sent, with no upload error.
            Assert.Equal("RU1|Luis Gómez|S|2026-12-14 08:05:00|t|t|f", Db.Scalar("select concat_ws('|', ruta, propietario, diacierredomingo, fechafinmovil, recibidomovil, enviadoservidor, errorsubida) from tbl_vtn_actualizaciondatos where idcliente = @p0", cliente1));
            Assert.Equal(111L, Db.Scalar(Vinculos, cliente1));
            // 110 means the competencia id with no catalog row was dropped without failing the
            // batch, leaving one galtatro and one competencia link.
            Assert.Equal(110L, Db.Scalar(Vinculos, cliente2));
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_actualizaciondatosmaterialpopgaltatro j join tbl_vtn_actualizaciondatos a on a.id = j.id where a.idcliente = @p0 and j.idmaterialpopgaltatro = @p1", cliente2, m2[0]));
        }

        [Fact]
        public async Task UnClienteConDatosSeActualizaYUnoNuevoSeInserta()
        {
            string[] m1 = Materiales(), m2 = Materiales();
            string existente = Db.Unique(), nuevo = Db.Unique();
            await Enviar(Actualizacion(existente, "RU1", new[] { m1[0] }, new[] { m1[1] }, new[] { m1[2] }));

            var answer = await Enviar(
                Actualizacion(existente, "RU9", new[] { m2[0] }, new string[0], new string[0]),
                Actualizacion(nuevo, "RU2", new string[0], new string[0], new string[0]),
                Actualizacion(nuevo, "RU3", new string[0], new string[0], new string[0]));

            Assert.False((bool)answer["Error"]);
            // A single route shows the existing row was updated in place rather than joined by a
            // second one.
            Assert.Equal("RU9", Db.Scalar("select string_agg(ruta, ',') from tbl_vtn_actualizaciondatos where idcliente = @p0", existente));
            // 100 shows the earlier three links were all replaced by the one new galtatro link.
            Assert.Equal(100L, Db.Scalar(Vinculos, existente));
            Assert.Equal(m2[0], Db.Scalar("select idmaterialpopgaltatro from tbl_vtn_actualizaciondatosmaterialpopgaltatro j join tbl_vtn_actualizaciondatos a on a.id = j.id where a.idcliente = @p0", existente));
            // The send time is set by the server when it stores the row, not taken from the old
            // value in the payload.
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_actualizaciondatos where idcliente = @p0 and fechaenvioservidor > now() - interval '1 hour'", existente));
            // The new customer sent twice in one batch ends up with two rows.
            Assert.Equal(2, Db.Count("select count(*) from tbl_vtn_actualizaciondatos where idcliente = @p0", nuevo));
        }

        [Fact]
        public async Task SinUnaListaNoSeGuardaNadaDelLote()
        {
            string cliente1 = Db.Unique(), cliente2 = Db.Unique();
            const string registro = "select count(*) from tbl_vtn_ralrovex where mensajeerror like 'Proyecto: SyraTra - Clase: ActualizacionDatosService - Método: InsertarAlmacenService - Error: Object reference%'";
            // Counted before the call so the check can ask for exactly one new null-reference
            // entry.
            long antes = Db.Count(registro);

            var answer = await Enviar(
                Actualizacion(cliente1, "RU1", new string[0], new string[0], new string[0]),
                Actualizacion(cliente2, "RU2", new string[0], new string[0], null));

            Assert.True((bool)answer["Error"]);
            Assert.Equal("No se pudo insertar el registro por favor intentar de nuevo.", (string)answer["MensajeError"]);
            // Neither customer has a row, so the valid first item was not kept either.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_actualizaciondatos where idcliente in (@p0, @p1)", cliente1, cliente2));
            Assert.Equal(antes + 1, Db.Count(registro));
        }
    }
}
