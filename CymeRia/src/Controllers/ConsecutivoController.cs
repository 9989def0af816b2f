/*
 * Receives per-user consecutive numbers from mobile devices and passes them to
 * ConsecutivoService.UpdateConsecutivo in a single batch. Each item is copied by hand into a
 * ConsecutivoMoel, with Contiguo converted to an integer. Error starts true and is cleared only
 * when the update reports success.
 */
using AutoMapper;
using SyraTra.BLL;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using CymeRia.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class ConsecutivoController : ApiController
    {
        [Authorize]
        [HttpPost]
        [Route("Api/SetConsecutivo")]
        public Respuesta SetConsecutivo(List<Consecutivo> listConsecutivo)
        {
            ConsecutivoService consecutivoService = new ConsecutivoService();
            RalroVex log = new RalroVex();
            var respuesta = new Respuesta();
            respuesta.Error = true;
            List<ConsecutivoMoel> models = new List<ConsecutivoMoel>();
            try
            {
                if (ModelState.IsValid)
                {
                    foreach (var item in listConsecutivo)
                    {
                        ConsecutivoMoel model = new ConsecutivoMoel();
                        model.usuario = item.Usuario;
                        // A null Contiguo gives 0. Text that is not a valid Int32 throws, which
                        // fails the whole batch in the catch.
                        model.consecutivo = Convert.ToInt32(item.Contiguo);
                        models.Add(model);
                    }

                    // When the update returns false, Error stays true but no MensajeError is set,
                    // and nothing is logged.
                    if (consecutivoService.UpdateConsecutivo(models))
                    {
                        respuesta.Error = false;
                    }

                }
                else
                {
                    respuesta.Error = true;

                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                            .SelectMany(x => x.Errors)
                                            .Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: ConsecutivoController - Método: SetConsecutivo - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception err)
            {
                // The exception is only logged, and the response keeps Error true without a
                // message.
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: ConsecutivoController - Método: SetConsecutivo - Error: " + err.Message + " INNER: " + (err.InnerException != null ? err.InnerException.ToString() : "No hay inner"));
            }
            return respuesta;
        }
    }
}
