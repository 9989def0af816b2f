/*
 * Checks the HTTP API's login gate and the login model: calls without credentials or with a broken
 * login get 401, a newly created enabled seller reaches the test endpoint, and a typical login
 * object passes data-annotation validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class ApiTests
    {
        [Fact]
        public async Task SinCredencialesResponde401()
        {
            HttpResponseMessage response = await Db.Client().GetAsync("Api/SetPruebaGet");
            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            // Every POST route gets an empty JSON array as its body, so the 401 is expected
            // whatever the payload holds.
            foreach (string ruta in new[] { "SetActualizacionCliente", "SetClienteNuevo", "SetDevoucion", "Resumen", "SetNovedadNoGestion", "SetFlashCompetencia", "SetFlashPropio" })
                Assert.Equal(HttpStatusCode.Unauthorized, (await Db.Client().PostAsync("Api/" + ruta, Db.Json(new object[0]))).StatusCode);
        }

        [Fact]
        public async Task ElVendedorHabilitadoEntra()
        {
            string cedula = Db.NuevoVendedor();
            HttpResponseMessage response = await Db.Client(cedula).GetAsync("Api/SetPruebaGet");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The body is a serialized JSON string, so the expected text keeps its surrounding
            // quotes.
            Assert.Equal("\"Sirve SetPrueba get\"", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task OtroImeiOtraClaveOVendedorDeshabilitadoResponden401()
        {
            string cedula = Db.NuevoVendedor();
            string deshabilitado = Db.NuevoVendedor(habilitado: false);
            // The first two clients pass "u" plus the cedula with a changed third or second
            // argument, and the third uses a seller created with habilitado false; all three must
            // get 401.
            var clientes = new[]
            {
                Db.Client("u" + cedula, Db.Clave, "999"),
                Db.Client("u" + cedula, "123456", cedula),
                Db.Client(deshabilitado),
            };
            foreach (HttpClient client in clientes)
                Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("Api/SetPruebaGet")).StatusCode);
        }

        [Fact]
        public void UsuarioViewAceptaUnIngresoComun()
        {
            var usuario = new CymeRia.Models.UsuarioView { Usuario = "u917001", Password = Db.Clave, IMEI = "356789012345678" };
            // The final true makes the validator check every attribute on every property, not only
            // Required ones.
            Assert.True(Validator.TryValidateObject(usuario, new ValidationContext(usuario), null, true));
        }
    }
}
