using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SyraTra.BLL;
using SyraTra.Model;

namespace CymeRia
{
    /// <summary>
    /// Signs in the seller of a request: "Authorization: Basic base64(usuario:clave)" and an IMEI
    /// header are checked by UsuarioMovilService.ExisteUsuarioMovilService, and when it answers a
    /// cedula the request's principal carries it as name. Otherwise the request goes on without a
    /// principal, and [Authorize] answers 401.
    /// </summary>
    public class AutenticacionHandler : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            AuthenticationHeaderValue authorization = request.Headers.Authorization;
            IEnumerable<string> imei;
            if (authorization != null && authorization.Scheme == "Basic" && authorization.Parameter != null && request.Headers.TryGetValues("IMEI", out imei))
            {
                string[] credenciales = Credenciales(authorization.Parameter);
                if (credenciales.Length == 2)
                {
                    var usuario = new ExisteUsuarioModel { Usuario = credenciales[0], Password = credenciales[1], IMEI = imei.First() };
                    string cedula = new UsuarioMovilService().ExisteUsuarioMovilService(usuario);
                    if (!string.IsNullOrEmpty(cedula))
                        request.GetRequestContext().Principal = new GenericPrincipal(new GenericIdentity(cedula, "Basic"), new string[0]);
                }
            }
            return base.SendAsync(request, cancellationToken);
        }

        private static string[] Credenciales(string parametro)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(parametro)).Split(new[] { ':' }, 2);
            }
            catch (FormatException)
            {
                return new string[0];
            }
        }
    }
}
