/*
 * Exposes an authorized POST endpoint that maps each incoming Reclamo to a ReclamoModel with
 * AutoMapper. It copies solucionReclamo into ObservacionesSolucion by hand and sends the whole
 * list to ReclamoService.UpdateReclamoService in one call. The returned Respuesta keeps Error true
 * unless the service reports success. Validation errors are joined into MensajeError and logged,
 * while exceptions are only logged.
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
    public class ReclamoController : ApiController
    {
        private ReclamoService _reclamoService = new ReclamoService();
        private MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        [Authorize]
        [Route("Api/SetReclamo")]
        [HttpPost]
        public Respuesta SetReclamo(List<Reclamo> reclamos)
        {
            Respuesta respuesta = new Respuesta();
            respuesta.Error = true;

            List<ReclamoModel>
                listaReclamoModel = new List<ReclamoModel>();
            try
            {
                if (ModelState.IsValid)
                {
                    IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<Reclamo, ReclamoModel>()).CreateMapper();

                    // A null list throws here and is caught. An exception from any item means no
                    // part of the batch reaches the service.
                    foreach (Reclamo item in reclamos)
                    {
                        ReclamoModel reclamo = mapper.Map<Reclamo, ReclamoModel>(item);
                        // AutoMapper's default map pairs members by matching names, so
                        // solucionReclamo would not reach ObservacionesSolucion without this
                        // explicit assignment.
                        reclamo.ObservacionesSolucion = item.solucionReclamo;
                        listaReclamoModel.Add(reclamo);
                    }

                    // The update is all-or-nothing from this method's view: one boolean covers the
                    // whole list.
                    if (_reclamoService.UpdateReclamoService(listaReclamoModel))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo realizar la actualizacion del reclamo.";
                    }
                }
                else
                {
                    respuesta.Error = true;
                    respuesta.MensajeError = String.Join("; ", ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: ReclamoController - Método: SetReclamo - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: ReclamoController - Método: SetReclamo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return respuesta;
        }
    }
}
