/*
 * Accepts an authorized POST of redotacion items and copies each field by hand into a
 * RedotacionTemporalModel, converting as it goes. It then sends the whole list to
 * RedotacionService.InsertarRedotacionService in one call. Numeric and date fields pass through
 * Convert, so any value that cannot be parsed throws. The exception is caught and logged, and no
 * item of the batch reaches the service. The returned Respuesta keeps Error true unless the
 * insertion succeeds.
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
    public class RedotacionController : ApiController
    {
        [Authorize]
        [Route("Api/SetRedotacion")]
        [HttpPost]
        public Respuesta SetRedotacion(List<Redotacion> redotaciones)
        {
            RedotacionService redotacionService = new RedotacionService();
            // The model is created anew for every item inside the loop. Each list entry is
            // therefore a separate object rather than one instance overwritten with the last
            // item's values.
            RedotacionTemporalModel redotacionModel = new RedotacionTemporalModel();
            List<RedotacionTemporalModel> listaRedotacionModel = new List<RedotacionTemporalModel>();
            RalroVex log = new RalroVex();
            Respuesta respuesta = new Respuesta();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    foreach (Redotacion item in redotaciones)
                    {
                        redotacionModel = new RedotacionTemporalModel();
                        redotacionModel.idCliente = item.idCliente;
                        // cantidad becomes an Int32, while totalVenta and valorUnitarioVenta
                        // become doubles. If cantidad arrives as the text "3" it becomes 3; text
                        // that is not a number makes Convert throw.
                        redotacionModel.cantidad = Convert.ToInt32(item.cantidad);
                        redotacionModel.observacion = item.observacion;
                        redotacionModel.totalVenta = Convert.ToDouble(item.totalVenta);
                        redotacionModel.fechaVenta = Convert.ToDateTime(item.fechaVenta);
                        redotacionModel.idUsuarioMovil = item.idUsuarioMovil;
                        redotacionModel.latitud = item.latitud;
                        redotacionModel.longitud = item.longitud;
                        redotacionModel.idProducto = item.idProducto;
                        redotacionModel.valorUnitarioVenta = Convert.ToDouble(item.valorUnitarioVenta);
                        redotacionModel.cantidad = Convert.ToInt32(item.cantidad);
                        redotacionModel.idEdicionMedios = item.idEdicionMedios;
                        // When these timestamps arrive as strings, Convert.ToDateTime parses them
                        // with the server's current culture, so the client's date format must
                        // match it.
                        redotacionModel.fechaFinMovil = Convert.ToDateTime(item.fechaFinMovil);
                        redotacionModel.fechaInicioMovil = Convert.ToDateTime(item.fechaInicioMovil);
                        listaRedotacionModel.Add(redotacionModel);
                    }

                    // A single boolean from the service covers the whole list, so the caller
                    // cannot tell which item failed.
                    if (redotacionService.InsertarRedotacionService(listaRedotacionModel))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo realizar la insertar la redotacion redotacion.";
                    }

                }
                else
                {
                    respuesta.Error = true;
                    respuesta.MensajeError = String.Join("; ", ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: RedotacionController - Método: SetRedotacion - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the caller sees Error true with no
                // MensajeError.
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: RedotacionController - Método: SetRedotacion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return respuesta;
        }
    }
}
