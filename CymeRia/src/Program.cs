/*
 * Runs the Web API as a self-hosted console server. Main registers and initialises the
 * configuration, then accepts requests from an HttpListener in an endless loop. Each request goes
 * to Serve on a pool thread. Serve rebuilds it as an HttpRequestMessage, sends it through the
 * single HttpMessageInvoker that all requests share, and copies the status, headers and body back
 * to the listener's response.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace CymeRia
{
    /// <summary>
    /// Does the host's part, which IIS did for this Web API: serves the program's configuration on
    /// an address given as argument or as the appSetting BaseAddress, handing each request to Web
    /// API's HttpServer and writing the answer back.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The address comes from the first argument, then the BaseAddress appSetting, then the
            // fixed local default. HttpListener rejects a prefix that does not end in a slash.
            string address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["BaseAddress"] ?? "http://127.0.0.1:8080/";
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            config.EnsureInitialized();
            using (var server = new HttpServer(config))
            using (var invoker = new HttpMessageInvoker(server))
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(address);
                listener.Start();
                Console.WriteLine("Escuchando en " + address);
                // The loop has no exit, so the server, invoker and listener are disposed only if
                // GetContext throws. Serve is not awaited, so several requests run at once.
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    Task.Run(() => Serve(invoker, context));
                }
            }
        }

        private static async Task Serve(HttpMessageInvoker invoker, HttpListenerContext context)
        {
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
                var body = new MemoryStream();
                // The whole request body is buffered in memory before it is dispatched.
                await context.Request.InputStream.CopyToAsync(body);
                request.Content = new ByteArrayContent(body.ToArray());
                foreach (string name in context.Request.Headers)
                {
                    string[] values = context.Request.Headers.GetValues(name);
                    // Content headers such as Content-Type are refused by request.Headers, so they
                    // fall through to the content's own headers.
                    if (!request.Headers.TryAddWithoutValidation(name, values))
                        request.Content.Headers.TryAddWithoutValidation(name, values);
                }
                using (HttpResponseMessage response = await invoker.SendAsync(request, CancellationToken.None))
                {
                    context.Response.StatusCode = (int)response.StatusCode;
                    foreach (var header in response.Headers)
                        context.Response.Headers.Add(header.Key, string.Join(",", header.Value));
                    // A response without content is written as an empty body with length zero.
                    byte[] content = response.Content == null ? new byte[0] : await response.Content.ReadAsByteArrayAsync();
                    if (response.Content != null && response.Content.Headers.ContentType != null)
                        context.Response.ContentType = response.Content.Headers.ContentType.ToString();
                    context.Response.ContentLength64 = content.Length;
                    await context.Response.OutputStream.WriteAsync(content, 0, content.Length);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                // Any failure is written to standard error and answered with status 500.
                context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
            }
            finally
            {
                // Close runs on success and on failure alike, so every accepted request gets its
                // response ended.
                context.Response.Close();
            }
        }
    }
}
