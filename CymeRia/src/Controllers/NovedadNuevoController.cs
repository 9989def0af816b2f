/*
 * Exposes an authorized POST endpoint that receives a list of NovedadNuevo items and copies each
 * into a SyraTra.Model.NovedadNuevoModel, using an AutoMapper map built on every request. It then
 * passes the whole list to NovedadNuevaService.InsertarNovedadNueva in a single call. The result
 * comes back as a Respuesta whose Error starts true and is cleared only when the service returns
 * true. Validation errors and exceptions are written through log.InsertRalroVex.
 */
using AutoMapper;
using SyraTra.BLL;
using MeldeVio.BLL.Log;
using CymeRia.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class NovedadNuevoController : ApiController
    {
        private NovedadNuevaService _novedadNuevaService = new NovedadNuevaService();
        private MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        [Authorize]
        [Route("Api/SetNovedadNoGestion")]
        [HttpPost]
        public Respuesta SetNovedadNueva(List<NovedadNuevo> listNovedadNueva)
        {
            Respuesta respuesta = new Respuesta();
            List<SyraTra.Model.NovedadNuevoModel>
                listaNovedadNueva = new List<SyraTra.Model.NovedadNuevoModel>();

            // Error starts true so that every exit path except a successful insert reports
            // failure. This includes the catch block, which sets no message.
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    var configuration = new MapperConfiguration(cfg => cfg.CreateMap<NovedadNuevo, SyraTra.Model.NovedadNuevoModel>());
                    IMapper mapper = configuration.CreateMapper();

                    // A null list throws here and lands in the catch. A conversion failure on any
                    // one item stops the loop before the service is called, so nothing from the
                    // batch is passed on.
                    foreach (NovedadNuevo item in listNovedadNueva)
                    {
                        SyraTra.Model.NovedadNuevoModel novedad = mapper.Map<NovedadNuevo, SyraTra.Model.NovedadNuevoModel>(item);
                        listaNovedadNueva.Add(novedad);
                    }

                    if (_novedadNuevaService.InsertarNovedadNueva(listaNovedadNueva))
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
                    // Joins every model-binding error message with a separator; for example, two
                    // errors "A" and "B" become "A; B".
                    respuesta.MensajeError = String.Join("; ", ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: NoGestionController - Método: SetNovedadNoGestion - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: NoGestionController - Método: SetNovedadNoGestion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return respuesta;
        }
    }
}
