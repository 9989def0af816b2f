/*
 * Two authorized POST endpoints take batches of competitor and own-brand flash sales. Each maps
 * its items to the matching model type with AutoMapper and passes the batch to FlashVentaService
 * for insertion. Both follow the same shape: Respuesta.Error starts true and becomes false only
 * when the service returns true. Invalid model state is joined into MensajeError and logged, and
 * exceptions are only logged. Each endpoint fills its own list field, and both lists belong to the
 * controller instance.
 */
using SyraTra.BLL;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using CymeRia.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class FlashVentaController : ApiController
    {
        FlashVentaService _flashService = new FlashVentaService();
        /// <summary>
        /// Batch for SetFlashCompetencia. SetFlashPropio uses the separate list below, so the two
        /// endpoints never mix items.
        /// </summary>
        List<FlashVentaCompetenciaModel> listFlashVentaCompetenciaModel = new List<FlashVentaCompetenciaModel>();
        List<FlashVentaPropioModel> listFlashVentaPropioModel = new List<FlashVentaPropioModel>();
        RalroVex log = new RalroVex();

        [Authorize]
        [Route("Api/SetFlashCompetencia")]
        [HttpPost]
        public Respuesta SetFlashCompetencia(List<FlashVentaCompetencia> listFlashVentaCompetencia)
        {
            Respuesta respuesta = new Respuesta();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    foreach (FlashVentaCompetencia flashVentaCompetencia in listFlashVentaCompetencia)
                    {
                        // Maps properties whose names match from the request type to the model.
                        // Model properties with no counterpart keep their default value.
                        var config = new AutoMapper.MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<FlashVentaCompetencia, FlashVentaCompetenciaModel>();
                        });
                        AutoMapper.IMapper iMapper = config.CreateMapper();
                        FlashVentaCompetenciaModel flashVentaCompetenciaModel = iMapper.Map<FlashVentaCompetencia, FlashVentaCompetenciaModel>(flashVentaCompetencia);
                        listFlashVentaCompetenciaModel.Add(flashVentaCompetenciaModel);
                    }
                    // The whole batch goes to the service in one call. A false result sets a fixed
                    // message with no detail about individual items.
                    if (_flashService.InsertarFlashVentaCompetenciaService(listFlashVentaCompetenciaModel))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo realizar la insercion en la tabla de FlashVentaCompetencia.";
                    }
                }
                else
                {
                    respuesta.Error = true;
                    // Joins every validation message across all fields, so two errors "A" and "B"
                    // become "A; B".
                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                        .SelectMany(x => x.Errors)
                                        .Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: FlashVentaController - Método: SetFlashCompetencia - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: FlashVentaController - Método: SetFlashCompetencia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }






            // After an exception, Error is still true because the assignment to false was never
            // reached, and MensajeError is left unset.
            return respuesta;
        }

        [Authorize]
        [Route("Api/SetFlashPropio")]
        [HttpPost]
        public Respuesta SetFlashPropio(List<FlashVentaPropio> ListFlashVentaPropio)
        {
            Respuesta respuesta = new Respuesta();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    foreach (FlashVentaPropio flashVentaPropio in ListFlashVentaPropio)
                    {
                        var config = new AutoMapper.MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<FlashVentaPropio, FlashVentaPropioModel>();
                        });
                        AutoMapper.IMapper iMapper = config.CreateMapper();
                        FlashVentaPropioModel flashVentaPropioModel = iMapper.Map<FlashVentaPropio, FlashVentaPropioModel>(flashVentaPropio);
                        listFlashVentaPropioModel.Add(flashVentaPropioModel);
                    }

                    // Same flow as SetFlashCompetencia, but the propio batch goes to
                    // InsertarFlashVentaPropioService.
                    if (_flashService.InsertarFlashVentaPropioService(listFlashVentaPropioModel))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo realizar la insercion en la tabla de FlashVentaPropio.";
                    }

                }
                else
                {
                    respuesta.Error = true;
                    // Error is already true from its initial value. Only the joined messages add
                    // information for the caller here.
                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                        .SelectMany(x => x.Errors)
                                        .Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: FlashVentaController - Método: FlashVentaPropio - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: FlashVentaController - Método: FlashVentaPropio - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }






            return respuesta;
        }
    }
}
