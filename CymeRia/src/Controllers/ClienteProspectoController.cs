/*
 * Accepts a batch of prospect-client visits, maps each item one to one into ClienteProspectoModel
 * with AutoMapper, and hands the list to ClienteProspectoService in a single update call. The
 * Respuesta starts with Error true and is cleared only when that call returns true. Validation
 * failures and exceptions are logged through RalroVex.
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
    public class ClienteProspectoController : ApiController
    {
        /// <summary>
        /// Web API creates a controller per request by default, so this service and the logger are
        /// new for each call.
        /// </summary>
        private ClienteProspectoService _clienteProspectoService = new ClienteProspectoService();
        private RalroVex log = new RalroVex();

        [Authorize]
        [HttpPost]
        [Route("Api/setVisitaProspecto")]
        public Respuesta setVisitaProspecto(List<ClienteProspecto> listClienteProspecto)
        {
            var respuesta = new Respuesta();
            var listaModel = new List<ClienteProspectoModel>();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    // A null list throws and is logged by the catch. An empty list is passed to
                    // the service as it is.
                    foreach (var item in listClienteProspecto)
                    {
                        // The configuration only maps properties whose names match between
                        // ClienteProspecto and ClienteProspectoModel. It is rebuilt for every
                        // item.
                        var mapperConfiguration = new MapperConfiguration(
                        cfg =>
                        {
                            cfg.CreateMap<ClienteProspecto, ClienteProspectoModel>();
                        });
                        var mapperRequestToModel = mapperConfiguration.CreateMapper();
                        var nuevoClienteProspectoModel = mapperRequestToModel.Map<ClienteProspecto, ClienteProspectoModel>(item);
                        listaModel.Add(nuevoClienteProspectoModel);
                    }
                    // The update service is called even though the failure text below speaks of an
                    // insertion.
                    if (_clienteProspectoService.UpdateClienteProspectoWebApiService(listaModel))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo realizar la insercion en la tabla de ClienteProspecto.";
                    }
                }
                else
                {
                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                                .SelectMany(x => x.Errors)
                                                .Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: ClienteProspectoController - Método: setVisitaProspecto - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception err)
            {
                // The exception is only logged, so the caller sees Error true with no
                // MensajeError.
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: ClienteProspectoController - Método: setVisitaProspecto - Error: " + err.Message + " INNER: " + (err.InnerException != null ? err.InnerException.ToString() : "No hay inner"));
            }
            return respuesta;
        }
    }
}
