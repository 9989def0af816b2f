/*
 * Receives a batch of NoGestion reports over an authorized POST and maps them to NoGestionModel
 * with a single AutoMapper configuration. It then inserts them through
 * NoGestionService.InsertarNoGestion in one call. Respuesta.Error starts true and is cleared only
 * on service success. Validation errors are joined into MensajeError and logged, while exceptions
 * are logged without setting a message for the caller.
 */
using SyraTra.BLL;
using SyraTra.Model;
using CymeRia.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class NoGestionController : ApiController
    {
        NoGestionService _noGestionService = new NoGestionService();
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();

        [Authorize]
        [Route("Api/SetNoGestion")]
        [HttpPost]
        public Respuesta SetNoGestion(List<NoGestion> listNoGestion)
        {
            Respuesta respuesta = new Respuesta();
            // Created per call, so each request sends only its own items to the service.
            List<NoGestionModel> ListModelGestion = new List<NoGestionModel>();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {


                    // The configuration is built once before the loop and reused for every item.
                    var config = new AutoMapper.MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<NoGestion, NoGestionModel>();
                    });
                    AutoMapper.IMapper iMapper = config.CreateMapper();
                    foreach (NoGestion noGestion in listNoGestion)
                    {
                        NoGestionModel noGestionModel = iMapper.Map<NoGestion, NoGestionModel>(noGestion);
                        ListModelGestion.Add(noGestionModel);
                    }

                    // A false return sets a fixed message without identifying which report failed.
                    if (_noGestionService.InsertarNoGestion(ListModelGestion))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo realizar la insercion en la tabla de NovedadNoGestion.";
                    }


                }
                else
                {
                    // Error is already true from its initial value, so only the message is set
                    // here.
                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                        .SelectMany(x => x.Errors)
                                        .Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: NoGestionController - Método: SetNovedadNoGestion - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception ex)
            {
                // An exception leaves Error true and MensajeError unset, and any part of the batch
                // the service had already handled is not reported back.
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: NoGestionController - Método: SetNovedadNoGestion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return respuesta;
        }
    }
}
