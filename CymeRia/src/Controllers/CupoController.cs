/*
 * Receives a list of Cupo items over an authorized POST, maps each one to a CupoModel with
 * AutoMapper, and hands the whole list to CupoService.UpdateControlAsistenciaService in a single
 * call. The Respuesta starts with Error set to true and is cleared only when the service reports
 * success. Invalid model state and exceptions are logged through RalroVex and leave Error true.
 */
using Newtonsoft.Json;
using SyraTra.BLL;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using CymeRia.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class CupoController : ApiController
    {
        CupoService cupoService = new CupoService();
        /// <summary>
        /// Collects the mapped models for the service call. Because it is a field, it belongs to
        /// the controller instance rather than to a single call of SetCupo.
        /// </summary>
        List<CupoModel> listCupoModel = new List<CupoModel>();
        RalroVex log = new RalroVex();

        [Authorize]
        [Route("Api/SetCupo")]
        [HttpPost]
        public Respuesta SetCupo(List<Cupo> listCupo)
        {
            Respuesta respuesta = new Respuesta();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    foreach (Cupo cupo in listCupo)
                    {
                        var config = new AutoMapper.MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<Cupo, CupoModel>();
                        });
                        AutoMapper.IMapper iMapper = config.CreateMapper();
                        CupoModel cupoModel = iMapper.Map<Cupo, CupoModel>(cupo);
                        listCupoModel.Add(cupoModel);
                    }

                    // The service receives the full batch at once, so a false result marks the
                    // whole request as failed without saying which item was rejected.
                    if (cupoService.UpdateControlAsistenciaService(listCupoModel))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo realizar la actualización del cupo.";
                    }

                }
                else
                {
                    respuesta.Error = true;
                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                        .SelectMany(x => x.Errors)
                                        .Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: CupoController - Método: SetCupo - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception ex)
            {
                // An exception leaves Error true but sets no MensajeError, so the caller sees a
                // failure with an empty message.
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: CupoController - Método: SetCupo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }






            return respuesta;
        }
    }
}
