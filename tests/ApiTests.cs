using System.Net;
using System.Threading.Tasks;
using System.Net.Http;
using System.Web.Http;
using Xunit;

namespace Tests
{
    public class ApiTests
    {
        private static HttpClient Client()
        {
            var config = new HttpConfiguration();
            CymeRia.WebApiConfig.Register(config);
            return new HttpClient(new HttpServer(config)) { BaseAddress = new System.Uri("http://localhost/") };
        }

        [Fact]
        public async Task SinCredencialesResponde401()
        {
            HttpResponseMessage response = await Client().GetAsync("Api/SetPruebaGet");
            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        }
    }
}
