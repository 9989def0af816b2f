/*
 * Posts quota suggestions to SetCupo and checks which tbl_vtn_cupos rows take them. Cupo builds
 * one item with a fixed suggested quantity, timestamps, user and coordinates. The first test seeds
 * two rows for the same contract and edition, one pending and one already sent. The second test
 * probes validation, the log row it writes, and a non-numeric quantity.
 */
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class CupoTests
    {
        private static object Cupo(string contrato, string edicion)
        {
            return new
            {
                contrato, idEdicionMedios = edicion, cantidadSugerida = "5", fechaInicioMovil = "2026-12-14 08:00",
                fechaFinMovil = "2026-12-14 08:05", fechaAsignacionCupo = "2026-12-14", idUsuarioMovil = "800123", latitud = "4.6", longitud = "-74.1"
            };
        }

        [Fact]
        public async Task SetCupoActualizaElCupoPendienteQueCoincide()
        {
            string cedula = Db.NuevoVendedor();
            string contrato = Db.Unique(), edicion = Db.Unique();
            // The pending row: enviadoservidor is left null.
            Db.Scalar("insert into tbl_vtn_cupos (contrato, idedicionmedios, fechacupo, idtipodia, cantidad) values (@p0, @p1, now(), 1, 10)", contrato, edicion);
            // An already-sent row from the previous day for the same contract and edition; it must
            // stay untouched.
            Db.Scalar("insert into tbl_vtn_cupos (contrato, idedicionmedios, fechacupo, idtipodia, cantidad, enviadoservidor) values (@p0, @p1, now() - interval '1 day', 1, 10, true)", contrato, edicion);

            // The second item's contract matches no row, yet the answer still reports no error.
            var answer = await Db.Post(Db.Client(cedula), "Api/SetCupo", new[] { Cupo(contrato, edicion), Cupo(Db.Unique(), edicion) });

            Assert.False((bool)answer["Error"]);
            // The pending row receives every field, and the minutes-only times read back with
            // seconds.
            Assert.Equal("5 2026-12-14 08:00:00 2026-12-14 08:05:00 800123 4.6 -74.1", Db.Scalar("select concat_ws(' ', cantidadsugerida, fechainiciomovil, fechafinmovil, idusuariomovil, latitud, longitud) from tbl_vtn_cupos where contrato = @p0 and enviadoservidor is null", contrato));
            // The sent row keeps cantidadsugerida null, so only pending rows are updated.
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_cupos where contrato = @p0 and enviadoservidor and cantidadsugerida is null", contrato));
        }

        [Fact]
        public async Task SetCupoInvalidoRespondeYRegistraLaValidacion()
        {
            string cedula = Db.NuevoVendedor();
            string contrato = "X" + Db.Unique(12);
            // The leading % lets the pattern match whatever project prefix the log message
            // carries.
            const string registro = "select count(*) from tbl_vtn_ralrovex where mensajeerror like '%Clase: CupoController - Método: SetCupo - Error: Ingrese un contrato válido'";
            long antes = Db.Count(registro);
            var answer = await Db.Post(Db.Client(cedula), "Api/SetCupo", new[] { Cupo(contrato, "E1") });

            Assert.True((bool)answer["Error"]);
            Assert.Equal("Ingrese un contrato válido", (string)answer["MensajeError"]);
            Assert.Equal(antes + 1, Db.Count(registro));
            // Converting to JObject allows one field to be overwritten with a non-numeric
            // quantity, which must also answer with Error.
            JObject cupo = JObject.FromObject(Cupo(Db.Unique(), "E1"));
            cupo["cantidadSugerida"] = "cinco";
            Assert.True((bool)(await Db.Post(Db.Client(cedula), "Api/SetCupo", new[] { cupo }))["Error"]);
        }
    }
}
