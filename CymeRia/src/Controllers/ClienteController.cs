/*
 * Receives batches of new clients from mobile users and forwards them to ClienteNuevoService,
 * either to insert them or to update them. Both actions copy each request item field by field into
 * a ClienteNuevoModel and stamp it with server-side times and flags. They then make one service
 * call for the whole batch. Every outcome is reported in a Respuesta whose Error flag starts true
 * and is cleared only when the service returns true. Model errors and exceptions are written
 * through RalroVex.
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
    public class ClienteController : ApiController
    {
        /// <summary>
        /// Only authenticated callers reach this action. Each client is built together with its
        /// novedades and ventas, so one service call gets the full tree for every client in the
        /// batch.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Api/SetClienteNuevo")]
        public Respuesta SetClienteNuevo(List<ClienteNuevo> listCliente)
        {
            var _clienteNuevoService = new ClienteNuevoService();
            var clienteModelList = new List<ClienteNuevoModel>();
            var log = new RalroVex();
            Respuesta respuesta = new Respuesta();
            // Error stays true unless the insert succeeds, so every early exit or exception
            // reports failure without any further code.
            respuesta.Error = true;
            try
            {
                // When binding or validation fails, no item is converted and the service is never
                // called.
                if (ModelState.IsValid)
                {
                    // A null list throws here, and the catch below logs it. An empty list reaches
                    // the service as an empty batch.
                    foreach (var item in listCliente)
                    {
                        var clientemodel = new ClienteNuevoModel();
                        clientemodel.IdTipoDocumento = item.idTipoDocumento;
                        clientemodel.Documento = item.documento;
                        clientemodel.Nombre = item.nombre;
                        clientemodel.Establecimiento = item.establecimiento;
                        clientemodel.Direccion = item.direccion;
                        clientemodel.Ciudad = item.ciudad;
                        clientemodel.Telefono = item.telefono;
                        clientemodel.Secuencia = item.secuencia;
                        // Each DateTime.Now call reads the server's local clock separately, so
                        // FechaCreacion, FechaRecepcionMovil and FechaEnviadoServidor can differ
                        // by a few ticks.
                        clientemodel.FechaCreacion = DateTime.Now;
                        // Both actions store the text of Cliente.Nuevo as the client type,
                        // whatever the request sends.
                        clientemodel.TipoCliente = Cliente.Nuevo.ToString();
                        //Movil
                        clientemodel.IdUsuarioMovil = item.idUsuarioMovil;
                        clientemodel.RecibidoMovil = true;
                        clientemodel.FechaRecepcionMovil = DateTime.Now;
                        clientemodel.Latitud = item.latitud;
                        clientemodel.Longitud = item.longitud;
                        // A null value becomes DateTime.MinValue. Text that cannot be parsed
                        // throws, which aborts the whole batch and goes to the catch.
                        clientemodel.FechaInicioMovil = Convert.ToDateTime(item.fechaInicioMovil);
                        clientemodel.FechaFinMovil = Convert.ToDateTime(item.fechaFinMovil);
                        //Servidor Enviado
                        clientemodel.FechaEnviadoServidor = DateTime.Now;
                        clientemodel.EnvioServidor = true;
                        //Nuevos Campos
                        clientemodel.IdOrganizacionVentas = item.idOrganizacionVentas;
                        clientemodel.IdOficinaVentas = item.idOficinaVentas;
                        clientemodel.IdGrupoVentas = item.idGrupoVentas;
                        clientemodel.IdZonaVenta = item.idZonaVenta;
                        clientemodel.IdCanalDistribucion = item.idCanalDistribucion;
                        clientemodel.Departamento = item.departamento;
                        var novedadModelList = new List<NovedadNuevoModel>();
                        // A null NovedadesClienteNuevo collection throws here, as does a null
                        // VentasClienteNuevo below, and either one fails the entire request.
                        foreach (var novedad in item.NovedadesClienteNuevo)
                        {
                            // The incoming request object is changed before mapping, so every
                            // mapped novedad carries "0" instead of the id the caller sent.
                            novedad.idClienteNuevo = "0";
                            // A new configuration and mapper are built for each novedad, so no
                            // mapping state is shared between items.
                            var mapperConfigurationNovedadNuevo = new MapperConfiguration(
                            cfg =>
                            {
                                cfg.CreateMap<NovedadNuevo, NovedadNuevoModel>();
                            });
                            var mapperRequestToModelNovedadNuevo = mapperConfigurationNovedadNuevo.CreateMapper();
                            var nuevaNovedadNuevo = mapperRequestToModelNovedadNuevo.Map<NovedadNuevo, NovedadNuevoModel>(novedad);
                            novedadModelList.Add(nuevaNovedadNuevo);
                        }
                        // The venta mapper is built once per client and reused for all of that
                        // client's ventas.
                        var mapperConfigurationVentaNuevo = new MapperConfiguration(
                        cfg =>
                        {
                            cfg.CreateMap<VentaNuevo, VentaNuevoModel>();
                        });
                        var ventaModelList = new List<VentaNuevoModel>();
                        var mapperRequestToModelVentaNuevo = mapperConfigurationVentaNuevo.CreateMapper();
                        foreach (var venta in item.VentasClienteNuevo)
                        {
                            // As with novedades, the request's IdClienteNuevo is overwritten with
                            // "0" before the venta is mapped.
                            venta.IdClienteNuevo = "0";
                            var nuevaVentaNuevo = mapperRequestToModelVentaNuevo.Map<VentaNuevo, VentaNuevoModel>(venta);
                            ventaModelList.Add(nuevaVentaNuevo);
                        }
                        clientemodel.VentasClienteNuevo = ventaModelList;
                        clientemodel.NovedadesClienteNuevo = novedadModelList;
                        clienteModelList.Add(clientemodel);
                    }
                    // The whole batch goes to the service at once. Its single boolean decides the
                    // result for all clients together.
                    if (_clienteNuevoService.InsertarClienteNuevoService(clienteModelList))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo insertar el registro por favor intentar de nuevo.";
                    }
                }
                else
                {
                    respuesta.Error = true;

                    // Every model error message is joined with "; ". For example, errors "A" and
                    // "B" become "A; B", and that text is both returned and logged.
                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                            .SelectMany(x => x.Errors)
                                            .Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: ClienteController - Método: SetClienteNuevo - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception err)
            {
                // Exceptions are only logged with their message and inner exception. The caller
                // gets Error true and no MensajeError.
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: ClienteController - Método: SetClienteNuevo - Error: " + err.Message + " INNER: " + (err.InnerException != null ? err.InnerException.ToString() : "No hay inner"));
            }
            return respuesta;
        }

        /// <summary>
        /// Same conversion as SetClienteNuevo, but the batch goes to
        /// UpdateClienteNuevoWebApiService. FechaCreacion and the other server timestamps are
        /// restamped with the current time.
        /// </summary>
        [Authorize]
        [HttpPost]
        [Route("Api/SetActualizarClienteNuevo")]
        public Respuesta SetActualizarClienteNuevo(List<ClienteNuevo> listCliente)
        {
            var _clienteNuevoService = new ClienteNuevoService();
            var clienteModelList = new List<ClienteNuevoModel>();
            var log = new RalroVex();
            Respuesta respuesta = new Respuesta();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    foreach (var item in listCliente)
                    {
                        var clientemodel = new ClienteNuevoModel();
                        clientemodel.IdTipoDocumento = item.idTipoDocumento;
                        clientemodel.Documento = item.documento;
                        clientemodel.Nombre = item.nombre;
                        clientemodel.Establecimiento = item.establecimiento;
                        clientemodel.Direccion = item.direccion;
                        clientemodel.Ciudad = item.ciudad;
                        clientemodel.Telefono = item.telefono;
                        clientemodel.Secuencia = item.secuencia;
                        clientemodel.FechaCreacion = DateTime.Now;
                        clientemodel.TipoCliente = Cliente.Nuevo.ToString();
                        //Movil
                        clientemodel.IdUsuarioMovil = item.idUsuarioMovil;
                        clientemodel.RecibidoMovil = true;
                        clientemodel.FechaRecepcionMovil = DateTime.Now;
                        clientemodel.Latitud = item.latitud;
                        clientemodel.Longitud = item.longitud;
                        clientemodel.FechaInicioMovil = Convert.ToDateTime(item.fechaInicioMovil);
                        clientemodel.FechaFinMovil = Convert.ToDateTime(item.fechaFinMovil);
                        //Servidor Enviado
                        clientemodel.FechaEnviadoServidor = DateTime.Now;
                        clientemodel.EnvioServidor = true;
                        //Nuevos Campos
                        clientemodel.IdOrganizacionVentas = item.idOrganizacionVentas;
                        clientemodel.IdOficinaVentas = item.idOficinaVentas;
                        clientemodel.IdGrupoVentas = item.idGrupoVentas;
                        clientemodel.IdZonaVenta = item.idZonaVenta;
                        clientemodel.IdCanalDistribucion = item.idCanalDistribucion;
                        clientemodel.Departamento = item.departamento;
                        // Novedades and ventas from the request are not copied, so the models sent
                        // for update carry neither collection.
                        clienteModelList.Add(clientemodel);
                    }
                    // A false result leaves Error true and returns the message text set in the
                    // else branch.
                    if (_clienteNuevoService.UpdateClienteNuevoWebApiService(clienteModelList))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo insertar el registro por favor intentar de nuevo.";
                    }
                }
                else
                {
                    respuesta.Error = true;

                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                            .SelectMany(x => x.Errors)
                                            .Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: ClienteController - Método: SetActualizarClienteNuevo - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception err)
            {
                // Any exception, including a failed date conversion in the loop, is logged here,
                // and the response keeps Error true.
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: ClienteController - Método: SetActualizarClienteNuevo - Error: " + err.Message + " INNER: " + (err.InnerException != null ? err.InnerException.ToString() : "No hay inner"));
            }
            return respuesta;
        }
    }
}
