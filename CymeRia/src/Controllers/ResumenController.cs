/*
 * Serves two authorized POST query endpoints. Each maps a Resumen request to a ResumenModel, asks
 * ResumenService for data, and maps the result back to a response type. The AutoMapper
 * configurations are built on each call. DevolucionResumen returns one ResumenDevolucion built
 * from ObtenerDevolucionResumen5Service, and Resumen returns a list of ResumenGestion built from
 * ObtenerResumenService. Both return null when the model is invalid, the service returns null, or
 * an exception is caught and logged, so a null response does not show its cause.
 */
using AutoMapper;
using SyraTra.BLL;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using CymeRia.Models;
using System;
using System.Collections.Generic;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class ResumenController : ApiController
    {
        [Authorize]
        [Route("Api/DevolucionResumen")]
        [HttpPost]
        public ResumenDevolucion DevolucionResumen(Resumen resumen)
        {
            RalroVex log = new RalroVex();
            ResumenService resumenService = new ResumenService();
            try
            {
                if (ModelState.IsValid)
                {
                    IMapper mapperResumen = new MapperConfiguration(cfg => cfg.CreateMap<Resumen, ResumenModel>()).CreateMapper();
                    // The request is mapped inline and passed straight to the service. Any
                    // exception from mapping or from the query is caught below and results in a
                    // null response.
                    DevolucionResumen5 devolucionResumen5 = resumenService.ObtenerDevolucionResumen5Service(mapperResumen.Map<Resumen, ResumenModel>(resumen));

                    if (devolucionResumen5 != null)
                    {
                        IMapper mapperResumenDev = new MapperConfiguration(cfg => cfg.CreateMap<DevolucionResumen5, ResumenDevolucion>()).CreateMapper();
                        ResumenDevolucion resumenDevolucion = mapperResumenDev.Map<DevolucionResumen5, ResumenDevolucion>(devolucionResumen5);

                        if (resumenDevolucion != null)
                        {
                            return resumenDevolucion;
                        }

                    }

                }
                else
                {
                    // Only the location is logged here, without the validation messages, and the
                    // caller receives null.
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: ResumenController - Método: DevolucionResumen");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: ResumenController - Método: DevolucionResumen - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        [Authorize]
        [Route("Api/Resumen")]
        [HttpPost]
        public List<ResumenGestion> Resumen(Resumen resumen)
        {
            RalroVex log = new RalroVex();
            ResumenService resumenService = new ResumenService();
            List<ResumenGestion> lista = new List<ResumenGestion>();
            try
            {
                if (ModelState.IsValid)
                {
                    IMapper mapperResumen = new MapperConfiguration(cfg => cfg.CreateMap<Resumen, ResumenModel>()).CreateMapper();
                    List<DevolucionResumen> lstDevolucionResumen = resumenService.ObtenerResumenService(mapperResumen.Map<Resumen, ResumenModel>(resumen));

                    if (lstDevolucionResumen != null)
                    {
                        foreach (DevolucionResumen item in lstDevolucionResumen)
                        {
                            // A new mapper configuration is built for every item, but the mapping
                            // is the same each time. Three service rows therefore produce three
                            // ResumenGestion entries in the same order.
                            IMapper mapperResumenDev = new MapperConfiguration(cfg => cfg.CreateMap<DevolucionResumen, ResumenGestion>()).CreateMapper();
                            ResumenGestion resumenGestion = mapperResumenDev.Map<DevolucionResumen, ResumenGestion>(item);
                            lista.Add(resumenGestion);
                        }
                        if (lista != null)
                        {
                            // An empty service list still returns an empty list rather than null.
                            // For this endpoint, null means failure and an empty list means no
                            // rows.
                            return lista;
                        }
                    }

                }
                else
                {
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: ResumenController - Método: Resumen");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: ResumenController - Método: Resumen - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            // Reached on invalid input, a null service result, or a caught exception.
            return null;
        }
    }
}
