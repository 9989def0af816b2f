/*
 * Web API endpoint that receives a batch of client data updates from mobile users, copies each
 * item into the business-layer model, and passes the whole list to ActualizacionDatosService in
 * one insert call. The Respuesta it returns starts with Error set to true, and only a successful
 * insert clears it, so every other path reports failure: an invalid model, a service refusal or an
 * exception. Validation failures and exceptions are written through RalroVex, but a service
 * refusal is reported to the caller without being logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using SyraTra.BLL;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using CymeRia.Models;

namespace CymeRia.Controllers
{
    public class ActualizacionDatosController : ApiController
    {
        /// <summary>
        /// Web API builds a controller per request by default, so each request gets its own
        /// instance of both collaborators and no state is shared between calls.
        /// </summary>
        readonly ActualizacionDatosService _actualizacionDatosService = new ActualizacionDatosService();
        readonly RalroVex _log = new RalroVex();

        /// <summary>
        /// actualizacion de datos de los clientes
        /// </summary>
        /// <param name="listActualizacionDatos"></param>
        /// <returns></returns>
        [Authorize]
        [Route("Api/SetActualizacionCliente")]
        [HttpPost]
        public Respuesta ActualizacionDatos(List<ActualizacionDatos> listActualizacionDatos)
        {
            // Lista
            var lista_actualizacion_datos = new List<ActualizacionDatosModel>();

            Respuesta resp = new Respuesta();
            resp.Error = true;

            try
            {
                // If the list is null, the foreach below throws and the catch handles it, leaving
                // Error true.
                if (ModelState.IsValid)
                {

                    // recorremos la lista para pasarla a lo modelos de la BLL 
                    foreach (ActualizacionDatos item in listActualizacionDatos)
                    {
                        ActualizacionDatosModel act = new ActualizacionDatosModel();
                        act.Area = item.Area;
                        act.AtiendeDomicilio = item.AtiendeDomicilio;
                        act.DiaCierreDomingo = item.DiaCierreDomingo;
                        act.DiaCierreJueves = item.DiaCierreJueves;
                        act.DiaCierreLunes = item.DiaCierreLunes;
                        act.DiaCierreMartes = item.DiaCierreMartes;
                        act.DiaCierreMiercoles = item.DiaCierreMiercoles;
                        act.DiaCierreSabado = item.DiaCierreSabado;
                        act.DiaCierreViernes = item.DiaCierreViernes;
                        act.Direccion = item.Direccion;
                        // These three status fields are fixed here rather than taken from the
                        // request: each stored record is marked as received and sent, with no
                        // upload error.
                        act.EnviadoServidor = true;
                        act.ErrorSubida = false;
                        act.ErrorSubidaDescripcion = string.Empty;
                        act.ExhibicionGaltatro = item.ExhibicionGaltatro;
                        // A value Convert.ToDateTime cannot convert throws here, and the catch
                        // then abandons the whole batch before the service is ever called.
                        act.FechaEnvioServidor = Convert.ToDateTime(item.FechaEnvioServidor);
                        act.FechaFinMovil = Convert.ToDateTime(item.FechaFinMovil);
                        act.FechaInicioMovil = Convert.ToDateTime(item.FechaInicioMovil);
                        act.FechaRecepcionMovil = Convert.ToDateTime(item.FechaRecepcionMovil);
                        act.HorarioApertura = item.HorarioApertura;
                        act.HorarioCierre = item.HorarioCierre;
                        act.IdCliente = item.IdCliente;
                        act.IdUsuarioMovil = item.IdUsuarioMovil;
                        act.Latitud = item.Latitud;
                        act.Longitud = item.Longitud;
                        act.Propietario = item.Propietario;
                        act.RecibidoMovil = true;
                        act.Ruta = item.Ruta;
                        act.Rutero = item.Rutero;
                        act.SectorInfluencia = item.SectorInfluencia;
                        act.Telefono = item.Telefono;
                        act.TipoEstablecimiento = item.TipoEstablecimiento;
                        act.ListMaterialPopGaltatro = item.ListaIdMaterialPopGaltatro;
                        act.ListMaterialPopCompetencia = item.ListaIdMaterialPopCompetencia;
                        act.ListPublicacion = item.ListaIdPublicacion;

                        lista_actualizacion_datos.Add(act);
                    }

                    // The batch goes to the service in one call, and its single boolean decides
                    // the response for every item in the list.
                    if (_actualizacionDatosService.InsertarActualizacionDatosService(lista_actualizacion_datos))
                    {
                        resp.Error = (false);
                    }
                    else
                    {
                        resp.MensajeError = "No se pudo insertar el registro por favor intentar de nuevo.";
                    }
                }
                else
                {
                    resp.Error = (true);
                    // Joins every error message from every invalid property, so two failures give
                    // "msg1; msg2", and the same text is logged.
                    resp.MensajeError = string.Join("; ",
                        ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));
                    _log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: ActualizacionDatosController - Método: ActualizacionDatosPOST - Error: " + resp.MensajeError);
                }
            }
            catch (Exception e)
            {
                // In this path the caller receives Error true with MensajeError left null; only
                // the log gets the exception message and the inner exception's full text.
                _log.InsertRalroVex(
                        "Proyecto:CymeRia.Controllers - Clase: ActualizacionDatosController - Método: ActualizacionDatosPOST - Error: " +
                        e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return resp;
        }
    }
}
