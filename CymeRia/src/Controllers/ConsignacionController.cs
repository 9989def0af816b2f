/*
 * Records payments made by bank deposit. It maps each incoming Consignacion to a ConsignacionModel
 * with AutoMapper and inserts the whole list through ConsignacionService in one call. The
 * Respuesta starts with Error true and is cleared only when the insert returns true. Invalid model
 * state and exceptions are logged through RalroVex.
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
    public class ConsignacionController : ApiController
    {
        /// <summary>
        /// These instances live only as long as the controller, which Web API creates for each
        /// request by default.
        /// </summary>
        private ConsignacionService _consignacionService = new ConsignacionService();
        private RalroVex log = new RalroVex();

        [Authorize]
        [HttpPost]
        [Route("Api/setPagoConsignacion")]
        public Respuesta setPagoConsignacion(List<Consignacion> listConsigancion)
        {
            var respuesta = new Respuesta();
            var listaModel = new List<ConsignacionModel>();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    // A null list throws into the catch. An empty list reaches the insert service
                    // unchanged.
                    foreach (var item in listConsigancion)
                    {
                        // A new mapping configuration is built on each pass, and it copies only
                        // properties whose names match.
                        var mapperConfiguration = new MapperConfiguration(
                        cfg =>
                        {
                            cfg.CreateMap<Consignacion, ConsignacionModel>();
                        });
                        var mapperRequestToModel = mapperConfiguration.CreateMapper();
                        var nuevaConsignacionModel = mapperRequestToModel.Map<Consignacion, ConsignacionModel>(item);
                        listaModel.Add(nuevaConsignacionModel);
                    }
                    // A single boolean from the service decides the result for the whole batch.
                    if (_consignacionService.InsertarConsignacionService(listaModel))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo realizar la insercion en la tabla de Consignacion.";
                    }
                }
                else
                {
                    respuesta.Error = true;

                    // For example, errors "X" and "Y" are returned and logged as "X; Y".
                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                            .SelectMany(x => x.Errors)
                                            .Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: ConsignacionController - Método: setPagoConsignacion - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception err)
            {
                // Only logging happens here, so the response carries Error true and no message.
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: ConsignacionController - Método: setPagoConsignacion - Error: " + err.Message + " INNER: " + (err.InnerException != null ? err.InnerException.ToString() : "No hay inner"));
            }
            return respuesta;
        }
    }
}
