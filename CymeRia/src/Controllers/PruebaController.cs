/*
 * Offers two authorized test endpoints. The GET returns a fixed string. The POST ignores its body,
 * calls MensajeService.ObtenerListaMensajeService, and reports how far it got by appending step
 * markers to MensajeError.
 */
using SyraTra.BLL;
using CymeRia.Models;
using System;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class PruebaController : ApiController
    {
        [Authorize]
        [Route("Api/SetPruebaGet")]
        [HttpGet]
        public string SetPrueba()
        {
            return "Sirve SetPrueba get";
        }

        [Authorize]
        [Route("Api/SetPruebaPost")]
        [HttpPost]
        public Respuesta Prueba(ControlAsistencia controlAsistencia)
        {
            Respuesta respuesta = new Respuesta();
            respuesta.Error = true;
            // Markers build up in order, and Error stays true either way. A successful run ends as
            // "  Entro al metodo - Try - Paso consulta - Final"; when an exception occurs, its
            // full text replaces "Paso consulta".
            respuesta.MensajeError = "  Entro al metodo";
            try
            {
                respuesta.MensajeError += " - Try";
                var servicioMensaje = new MensajeService();
                servicioMensaje.ObtenerListaMensajeService();
                respuesta.MensajeError += " - Paso consulta";
            }
            catch (Exception ex)
            {
                respuesta.MensajeError += String.Format(" - Entro al catrh {0}", ex.ToString());
            }
            respuesta.MensajeError += " - Final";
            return respuesta;
        }
    }
}
