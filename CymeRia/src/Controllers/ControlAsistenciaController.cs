/*
 * Stores attendance records sent from mobile devices. Each ControlAsistencia is copied by hand
 * into a ControlAsistenciaModel, its numeric and date text is converted, and it is stamped with
 * server times and received/sent flags. The list is then inserted through ControlAsistenciaService
 * in one call. Unlike the other controllers shown, this one also returns the exception message to
 * the caller when the conversion or the insert throws.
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
    public class ControlAsistenciaController : ApiController
    {
        [Authorize]
        [HttpPost]
        [Route("Api/SetControlAsistencia")]
        public Respuesta SetControlAsistencia(List<ControlAsistencia> listControlAsistencia)
        {
            var _controlAsistenciaService = new ControlAsistenciaService();
            var listControlAsistenciaModel = new List<ControlAsistenciaModel>();
            var log = new RalroVex();
            Respuesta respuesta = new Respuesta();
            // Error is cleared only after a successful insert, so every other path reports
            // failure.
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    // A null list throws and ends in the catch. An empty list is inserted as an
                    // empty batch.
                    foreach (var item in listControlAsistencia)
                    {
                        var controlAsistenciaModel = new ControlAsistenciaModel();
                        controlAsistenciaModel.Apellido = item.Apellido;
                        controlAsistenciaModel.Asistencia = item.Asistencia;
                        controlAsistenciaModel.Cedula = item.Cedula;
                        controlAsistenciaModel.EnviadoServidor = true;
                        // Faltante and IdPedido go through Convert.ToInt32, where null gives 0 and
                        // text that is not an integer throws for the whole batch.
                        controlAsistenciaModel.Faltante = Convert.ToInt32(item.Faltante);
                        // FechaEnvioServidor, FechaProcesado and FechaRecepcionMovil each read the
                        // local clock separately, so they can differ slightly.
                        controlAsistenciaModel.FechaEnvioServidor = DateTime.Now;
                        // A null date gives DateTime.MinValue, and text that cannot be parsed
                        // throws into the catch.
                        controlAsistenciaModel.FechaInicioMovil = Convert.ToDateTime(item.FechaInicioMovil);
                        controlAsistenciaModel.FechaFinMovil = Convert.ToDateTime(item.FechaFinMovil);
                        controlAsistenciaModel.FechaProcesado = DateTime.Now;
                        controlAsistenciaModel.FechaRecepcionMovil = DateTime.Now;
                        controlAsistenciaModel.IdPedido = Convert.ToInt32(item.IdPedido);
                        controlAsistenciaModel.IdUsuarioMovil = item.IdUsuarioMovil;
                        controlAsistenciaModel.Latitud = item.Latitud;
                        controlAsistenciaModel.Longitud = item.Longitud;
                        controlAsistenciaModel.Nombre = item.Nombre;
                        controlAsistenciaModel.Observacion = item.Observacion;
                        controlAsistenciaModel.RecibidoMovil = true;
                        listControlAsistenciaModel.Add(controlAsistenciaModel);
                    }
                    
                    // The whole batch is inserted in one call, and a false result fails every
                    // record together.
                    if (_controlAsistenciaService.InsertarControlAsistenciaService(listControlAsistenciaModel))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo realizar la inserción de control asistencia.";
                    }
                }
                else
                {
                    respuesta.Error = true;

                    // All model error messages are joined with "; " and returned as well as
                    // logged.
                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                            .SelectMany(x => x.Errors)
                                            .Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: ControlAsistenciaController - Método: SetControlAsistencia - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception err)
            {
                // The exception message goes back in the response, and the full inner exception
                // goes only to the log.
                respuesta.MensajeError = "Error Exception: " + err.Message;
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: ControlAsistenciaController - Método: SetControlAsistencia - Error: " + err.Message + " INNER: " + (err.InnerException != null ? err.InnerException.ToString() : "No hay inner"));
            }
            return respuesta;
        }
    }
}
