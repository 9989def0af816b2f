/*
 * Provides an authorized POST endpoint that copies the user name, old password and new password
 * from the request into a UsuarioMovilModel. It then asks
 * PasswordService.UpdateUsuarioMovilService to apply the change. Error in the returned Respuesta
 * is cleared only when the service returns true. Otherwise the caller gets a fixed message, the
 * joined validation errors, or no message at all after a logged exception.
 */
using SyraTra.BLL;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using CymeRia.Models;
using System;
using System.Linq;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class PasswordController : ApiController
    {
        [Authorize]
        [Route("Api/SetPassword")]
        [HttpPost]
        public Respuesta SetPassword(Password password)
        {
            PasswordService service = new PasswordService();
            UsuarioMovilModel usuario = new UsuarioMovilModel();
            RalroVex log = new RalroVex();
            Respuesta respuesta = new Respuesta();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    // newClave goes to Clave and oldClave to ClaveAntigua. The service receives
                    // both and alone decides whether the change succeeds.
                    usuario.Clave = password.newClave;
                    usuario.ClaveAntigua = password.oldClave;
                    usuario.Usuario = password.usuario;

                    if (service.UpdateUsuarioMovilService(usuario))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo realizar la actualizacion de la contraseña.";
                    }
                }
                else
                {
                    respuesta.Error = true;
                    respuesta.MensajeError = String.Join("; ", ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: PasswordController - Método: SetPassword - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception ex)
            {
                // An exception leaves Error true and MensajeError empty; the details reach only
                // the log.
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: PasswordController - Método: SetPassword - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return respuesta;
        }
    }
}
