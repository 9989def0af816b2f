/*
 * Checks that a mobile user exists and then asks UsuarioMovilService to generate that user's Jet.
 * Any failure is reported through the Respuesta's Error and MensajeError.
 */
using SyraTra.BLL;
using CymeRia.Models;
using System;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class CuentaController : ApiController
    {
        private UsuarioMovilService _usuarioMovilService =new UsuarioMovilService();
        [HttpPost]
        [Route("Api/Jet")]
        [Authorize]
        public Respuesta Jet([FromUri] string usuario)
        {
            var respuesta = new Respuesta();
            try
            {
                // The null-or-empty check runs first, so the service lookup is skipped for a
                // missing name. A lookup that returns null is treated as "user does not exist".
                if (!string.IsNullOrEmpty(usuario) && _usuarioMovilService.ObtenerListaUsuarioMovilService(usuario)!=null ) 
                {
                    // Error is set only on the failure paths, so a successful generation returns
                    // the Respuesta as it was constructed.
                    if (!_usuarioMovilService.GenerarJetService(usuario))
                    {
                        respuesta.Error = true;
                        respuesta.MensajeError = "Error al generar el Jet.";
                    }
                }
                else
                {
                    respuesta.Error = true;
                    respuesta.MensajeError = "El usuario no existe.";
                }
            }
            catch (Exception ex)
            {
                respuesta.Error = true;
                // Unlike the batch controllers, nothing is logged here, and the exception message
                // is returned directly to the caller.
                respuesta.MensajeError = "Error:" + ex.Message;
            }
            return respuesta;
        }
    }
}
