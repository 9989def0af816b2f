using System;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// What the tests share: plain SQL against the test database and the program's Web API
    /// configuration served in memory.
    /// </summary>
    public static class Db
    {
        public static object Scalar(string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ist_ralneno"].ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public static long Count(string sql, params object[] values)
        {
            return Convert.ToInt64(Scalar(sql, values));
        }

        /// <summary>A value no earlier run has used, for keys the tests create.</summary>
        public static string Unique(int length = 10)
        {
            return Guid.NewGuid().ToString("N").Substring(0, length);
        }

        public static HttpClient Client()
        {
            var config = new HttpConfiguration();
            CymeRia.WebApiConfig.Register(config);
            return new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/") };
        }

        /// <summary>
        /// An enabled seller with an active IMEI; its user is "u" + cedula, its IMEI the cedula's
        /// digits and its stored password the MD5 hex that the admin site stores.
        /// </summary>
        public static string NuevoVendedor(bool habilitado = true)
        {
            string cedula = Count("select floor(random() * 1000000000)::bigint").ToString();
            Scalar("insert into tbl_vtn_usuariomovil (cedulausuario, primernombre, primerapellido, usuario, clave, habilitado, impresion, idrolmovil, imei, imeiactivo) " +
                   "values (@p0, 'Ana', 'Ruiz', @p1, @p2, @p3, false, 1, @p0, true)", cedula, "u" + cedula, Clave, habilitado);
            return cedula;
        }

        public const string Clave = "e10adc3949ba59abbe56e057f20f883e";

        /// <summary>A client signed in as the seller, the way the phones send their credentials.</summary>
        public static HttpClient Client(string usuario, string clave, string imei)
        {
            HttpClient client = Client();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(usuario + ":" + clave)));
            client.DefaultRequestHeaders.Add("IMEI", imei);
            return client;
        }

        public static HttpClient Client(string cedula)
        {
            return Client("u" + cedula, Clave, cedula);
        }

        /// <summary>Posts the body as JSON and reads the answer as a JSON object.</summary>
        public static async Task<JObject> Post(HttpClient client, string ruta, object body)
        {
            return JObject.Parse(await (await client.PostAsync(ruta, Json(body))).Content.ReadAsStringAsync());
        }

        public static StringContent Json(object body)
        {
            return new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
        }
    }
}
