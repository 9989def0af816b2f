/*
 * Business layer for new-client records: it reads, filters, pages, inserts, deletes and updates
 * them through the data-access object MeldeVio.BLL.ClienteNuevo. Reads copy entity fields into
 * ClienteNuevoModel by hand. Writes turn models into tbl_vtn_ClienteNuevo entities with an
 * AutoMapper configuration built inside the call. Every public method catches any exception,
 * records its message and inner exception through log.InsertRalroVex, and returns null or false,
 * so callers only see failure as those values. Both fields are created with the service instance
 * and shared by all its methods.
 */
using AutoMapper;
using SyraTra.Model;
using SyraTra.Model.Filtros;
using MeldeVio.BLL.Log;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyraTra.BLL
{
    public class ClienteNuevoService
    {
        /// <summary>
        /// Data-access object used for every select, insert, delete and update in this service; one
        /// instance lives as long as the service.
        /// </summary>
        MeldeVio.BLL.ClienteNuevo clienteNuevo = new MeldeVio.BLL.ClienteNuevo();
        /// <summary>
        /// Error logger written to from every catch block; nothing is rethrown, so these log
        /// entries are the only record of a failure.
        /// </summary>
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();

        #region Servicios de base de datos

        #region Lista de New Clients

        /// <summary>
        /// Loads every new-client row with SelectClienteNuevo(), then applies each filter in memory
        /// and pages the result. NumeroPaginas is set to the filtered row count before paging, so
        /// 45 matching rows give 45. Rows are ordered by Documento and the page comes from
        /// Skip((PaginaActual - 1) * RegistrosPagina). With PaginaActual 3 and RegistrosPagina 10,
        /// 20 rows are skipped and rows 21 to 30 are returned. Returns null if anything throws.
        /// </summary>
        public RespuestaClientesNuevos ObtenerListaClienteNuevoService(FiltroClienteModel filtro)
        {
            var clientesNuevos = new RespuestaClientesNuevos();
            List<ClienteNuevoModel> newClients = new List<ClienteNuevoModel>();
            try
            {
                //Obtenemos la lista de clientes nuevos
                var tbl_ClienteNuevo = clienteNuevo.SelectClienteNuevo();
                // Default DateTime (midnight, 1 January of year 1) serves as the "no date given"
                // marker for both date filters below.
                var fechaDefecto = new DateTime();
                // Documento matches as a substring, so filtering by "123" keeps "0012345";
                // String.Contains is ordinal and case-sensitive.
                if (tbl_ClienteNuevo != null && filtro.Documento != null)
                    tbl_ClienteNuevo = tbl_ClienteNuevo.Where(x => x.Documento.Contains(filtro.Documento)).ToList();

                // Rows with a null ResponsablePago are dropped whenever this filter is set,
                // because Contains cannot be called on them.
                if (tbl_ClienteNuevo != null && filtro.ResponsablePago != null)
                    tbl_ClienteNuevo = tbl_ClienteNuevo.Where(x => x.ResponsablePago != null && x.ResponsablePago.Contains(filtro.ResponsablePago)).ToList();

                // FechaInicio is parsed with the current culture, while FechaFin below needs an
                // exact format. A null or unparsable FechaInicio throws, which sends the whole
                // call to the catch and makes the method return null.
                if (tbl_ClienteNuevo != null && DateTime.Parse(filtro.FechaInicio) != fechaDefecto)
                    tbl_ClienteNuevo = tbl_ClienteNuevo.Where(x => x.FechaCreacion != null && x.FechaCreacion >= DateTime.Parse(filtro.FechaInicio)).ToList();

                // FechaFin must match "dd/MM/yyyy HH:mm:ss" exactly, for example "31/12/2023
                // 23:59:59"; the bound is inclusive. The string is parsed again for every row
                // inside the lambda.
                if (tbl_ClienteNuevo != null && DateTime.ParseExact(filtro.FechaFin, "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) != fechaDefecto)
                    tbl_ClienteNuevo = tbl_ClienteNuevo.Where(x => x.FechaCreacion != null && x.FechaCreacion <= DateTime.ParseExact(filtro.FechaFin, "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)).ToList();

                // An empty id list means no filtering on that field. These four filters do not
                // test the list for null, so a null list property throws and the method returns
                // null.
                if (filtro.IdOficinaVenta.Count > 0)
                    tbl_ClienteNuevo = tbl_ClienteNuevo.Where(lt => filtro.IdOficinaVenta.Contains(lt.IdOficinaVentas)).ToList();
                if (filtro.IdCanalDistribucion.Count > 0)
                    tbl_ClienteNuevo = tbl_ClienteNuevo.Where(lt => filtro.IdCanalDistribucion.Contains(lt.IdCanalDistribucion)).ToList();
                if (filtro.IdGrupoVendedor.Count > 0)
                    tbl_ClienteNuevo = tbl_ClienteNuevo.Where(lt => filtro.IdGrupoVendedor.Contains(lt.IdGrupoVentas)).ToList();
                // After the filters, the existing comments cover counting and paging. Skip treats
                // a negative count as zero, so PaginaActual 0 behaves like page 1.
                if (filtro.IdOrganizacionVenta.Count > 0)
                    tbl_ClienteNuevo = tbl_ClienteNuevo.Where(lt => filtro.IdOrganizacionVenta.Contains(lt.IdOrganizacionVentas)).ToList();

                //Obtenemos la cantidad de lineas
                clientesNuevos.NumeroPaginas = tbl_ClienteNuevo.Count();
                //Paginamos busqueda
                tbl_ClienteNuevo = tbl_ClienteNuevo.OrderBy(m => m.Documento).Skip((filtro.PaginaActual - 1) * filtro.RegistrosPagina).Take(filtro.RegistrosPagina).ToList();

                // An empty page still reaches this branch, because ToList never yields null. The
                // caller then gets a response with an empty ClientesNuevos list and the total in
                // NumeroPaginas.
                if (tbl_ClienteNuevo != null)
                {
                    // Copies scalar fields one by one. The novelty and sale collections of
                    // ClienteNuevoModel are not filled here, so any new column must be added to
                    // this list by hand.
                    foreach (var cliente in tbl_ClienteNuevo)
                    {
                        ClienteNuevoModel newClient = new ClienteNuevoModel();
                        newClient.Id = cliente.Id;
                        newClient.IdTipoDocumento = cliente.IdTipoDocumento;
                        newClient.Documento = cliente.Documento;
                        newClient.Nombre = cliente.Nombre;
                        newClient.Establecimiento = cliente.Establecimiento;
                        newClient.Direccion = cliente.Direccion;
                        newClient.Ciudad = cliente.Ciudad;
                        newClient.Telefono = cliente.Telefono;
                        newClient.Secuencia = cliente.Secuencia;
                        newClient.FechaCreacion = cliente.FechaCreacion;
                        newClient.TipoCliente = cliente.TipoCliente;
                        newClient.IdUsuarioMovil = cliente.IdUsuarioMovil;
                        newClient.RecibidoMovil = cliente.RecibidoMovil;
                        newClient.FechaRecepcionMovil = cliente.FechaRecepcionMovil;
                        newClient.Latitud = cliente.Latitud;
                        newClient.Longitud = cliente.Longitud;
                        newClient.FechaInicioMovil = cliente.FechaInicioMovil;
                        newClient.FechaFinMovil = cliente.FechaFinMovil;
                        newClient.FechaEnviadoServidor = cliente.FechaEnviadoServidor;
                        newClient.EnvioServidor = cliente.EnvioServidor;
                        newClient.IdOrganizacionVentas = cliente.IdOrganizacionVentas;
                        newClient.IdOficinaVentas = cliente.IdOficinaVentas;
                        newClient.IdGrupoVentas = cliente.IdGrupoVentas;
                        newClient.IdZonaVenta = cliente.IdZonaVenta;
                        newClient.IdCanalDistribucion = cliente.IdCanalDistribucion;
                        newClient.ResponsablePago = cliente.ResponsablePago;
                        newClient.Habilitado = cliente.Habilitado;
                        newClient.Observacion = cliente.Observacion;
                        newClient.Departamento = cliente.Departamento;
                        newClients.Add(newClient);
                    }
                    clientesNuevos.ClientesNuevos = newClients;
                    return clientesNuevos;
                }
            }
            catch (Exception ex)
            {
                // Log text names project, class and method, then the message and either the full
                // inner exception or "No hay inner".
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteNuevoService - Método: ObtenerListaClienteNuevoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        #endregion Lista de New Clients


        /// <summary>
        /// Overload that reads one record by id. It returns null both when SelectClienteNuevo finds
        /// nothing and when an exception is caught; it logs under the same method name as the list
        /// overload.
        /// </summary>
        public ClienteNuevoModel ObtenerListaClienteNuevoService(int idClienteNuevo)
        {
            try
            {
                var tbl_ClienteNuevo = clienteNuevo.SelectClienteNuevo(idClienteNuevo);
                if (tbl_ClienteNuevo != null)
                {
                    // Same field-by-field copy as the list method; a column added to one must also
                    // be added to the other to keep both results alike.
                    ClienteNuevoModel newClient = new ClienteNuevoModel();
                    newClient.Id = tbl_ClienteNuevo.Id;
                    newClient.IdTipoDocumento = tbl_ClienteNuevo.IdTipoDocumento;
                    newClient.Documento = tbl_ClienteNuevo.Documento;
                    newClient.Nombre = tbl_ClienteNuevo.Nombre;
                    newClient.Establecimiento = tbl_ClienteNuevo.Establecimiento;
                    newClient.Direccion = tbl_ClienteNuevo.Direccion;
                    newClient.Ciudad = tbl_ClienteNuevo.Ciudad;
                    newClient.Telefono = tbl_ClienteNuevo.Telefono;
                    newClient.Secuencia = tbl_ClienteNuevo.Secuencia;
                    newClient.FechaCreacion = tbl_ClienteNuevo.FechaCreacion;
                    newClient.TipoCliente = tbl_ClienteNuevo.TipoCliente;
                    newClient.IdUsuarioMovil = tbl_ClienteNuevo.IdUsuarioMovil;
                    newClient.RecibidoMovil = tbl_ClienteNuevo.RecibidoMovil;
                    newClient.FechaRecepcionMovil = tbl_ClienteNuevo.FechaRecepcionMovil;
                    newClient.Latitud = tbl_ClienteNuevo.Latitud;
                    newClient.Longitud = tbl_ClienteNuevo.Longitud;
                    newClient.FechaInicioMovil = tbl_ClienteNuevo.FechaInicioMovil;
                    newClient.FechaFinMovil = tbl_ClienteNuevo.FechaFinMovil;
                    newClient.FechaEnviadoServidor = tbl_ClienteNuevo.FechaEnviadoServidor;
                    newClient.EnvioServidor = tbl_ClienteNuevo.EnvioServidor;
                    newClient.IdOrganizacionVentas = tbl_ClienteNuevo.IdOrganizacionVentas;
                    newClient.IdOficinaVentas = tbl_ClienteNuevo.IdOficinaVentas;
                    newClient.IdGrupoVentas = tbl_ClienteNuevo.IdGrupoVentas;
                    newClient.IdZonaVenta = tbl_ClienteNuevo.IdZonaVenta;
                    newClient.IdCanalDistribucion = tbl_ClienteNuevo.IdCanalDistribucion;
                    newClient.ResponsablePago = tbl_ClienteNuevo.ResponsablePago;
                    newClient.Habilitado = tbl_ClienteNuevo.Habilitado;
                    newClient.Observacion = tbl_ClienteNuevo.Observacion;
                    newClient.Departamento = tbl_ClienteNuevo.Departamento;
                    return newClient;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteNuevoService - Método: ObtenerListaClienteNuevoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        #region Insertar Cliente Nuevo

        /// <summary>
        /// Builds one entity graph per model, with its novelties and sales attached as child
        /// collections, and then makes a single InsertClienteNuevo call for the whole batch.
        /// Because that call comes after the loop, a failure while mapping any client means nothing
        /// is inserted. A null list returns false without calling the data layer. An empty list
        /// still calls InsertClienteNuevo with zero entities.
        /// </summary>
        public bool InsertarClienteNuevoService(List<ClienteNuevoModel> listClienteNuevoModel)
        {
            List<MeldeVio.EDMX.tbl_vtn_ClienteNuevo> listclienteNuevo = new List<MeldeVio.EDMX.tbl_vtn_ClienteNuevo>();

            try
            {
                if (listClienteNuevoModel != null)
                {
                    foreach (var clienteNuevoModel in listClienteNuevoModel)
                    {
                        // A fresh AutoMapper configuration is built for every client; only
                        // properties whose names match between the model and the entity are
                        // copied.
                        MeldeVio.EDMX.tbl_vtn_ClienteNuevo tbl_ClienteNuevo = new MapperConfiguration(cfg => cfg.CreateMap<ClienteNuevoModel, MeldeVio.EDMX.tbl_vtn_ClienteNuevo>()).CreateMapper().Map<ClienteNuevoModel, MeldeVio.EDMX.tbl_vtn_ClienteNuevo>(clienteNuevoModel);
                        //Insertamos Novedades de cliente nuevo
                        var configNovedad = new MapperConfiguration(cfg => cfg.CreateMap<NovedadNuevoModel, MeldeVio.EDMX.tbl_vtn_NovedadNuevo>());
                        IMapper mapperNovedad = configNovedad.CreateMapper();

                        // NovedadesClienteNuevo and VentasClienteNuevo are iterated without a null
                        // check, so a client with either set to null throws and the method returns
                        // false.
                        foreach (NovedadNuevoModel novedadNuevoModel in clienteNuevoModel.NovedadesClienteNuevo)
                        {
                            MeldeVio.EDMX.tbl_vtn_NovedadNuevo tbl_NovedadNuevo = mapperNovedad.Map<NovedadNuevoModel, MeldeVio.EDMX.tbl_vtn_NovedadNuevo>(novedadNuevoModel);
                            // Every stored novelty is marked both sent to the server and received
                            // by the mobile, whatever the incoming model said.
                            tbl_NovedadNuevo.EnviadoServidor = true;
                            tbl_NovedadNuevo.RecibidoMovil = true;
                            tbl_ClienteNuevo.tbl_vtn_NovedadNuevo.Add(tbl_NovedadNuevo);
                        }
                        //Insertamos Ventas de cliente nuevo
                        var configVenta = new MapperConfiguration(cfg => cfg.CreateMap<VentaNuevoModel, MeldeVio.EDMX.tbl_vtn_VentaNuevo>());
                        IMapper mapperVenta = configVenta.CreateMapper();

                        foreach (VentaNuevoModel ventaNuevoModel in clienteNuevoModel.VentasClienteNuevo)
                        {
                            MeldeVio.EDMX.tbl_vtn_VentaNuevo tbl_VentaNuevo = mapperVenta.Map<VentaNuevoModel, MeldeVio.EDMX.tbl_vtn_VentaNuevo>(ventaNuevoModel);
                            // Sales only get EnviadoServidor forced to true; RecibidoMovil keeps
                            // whatever value AutoMapper copied.
                            tbl_VentaNuevo.EnviadoServidor = true;
                            tbl_ClienteNuevo.tbl_vtn_VentaNuevo.Add(tbl_VentaNuevo);
                        }
                        // Children are attached through the entity's navigation collections, so
                        // inserting the parent list is the only step that stores them.
                        listclienteNuevo.Add(tbl_ClienteNuevo);
                    }
                    //Retornar True si el proceso de insert es Exitoso
                    if (clienteNuevo.InsertClienteNuevo(listclienteNuevo))
                        return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteNuevoService - Método: InsertarClienteNuevoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        #endregion Insertar Cliente Nuevo

        #region Eliminar cliente nuevo

        /// <summary>
        /// Maps the whole model to a new entity and hands it to DeleteClienteNuevo. How that entity
        /// picks the row to remove is decided there, not here. A null model returns false without
        /// any call.
        /// </summary>
        public bool DeleteClienteNuevoService(ClienteNuevoModel clienteNuevoModel)
        {
            try
            {
                if (clienteNuevoModel != null)
                {
                    var config = new MapperConfiguration(cfg => cfg.CreateMap<ClienteNuevoModel, MeldeVio.EDMX.tbl_vtn_ClienteNuevo>());
                    IMapper mapper = config.CreateMapper();
                    var tbl_ClienteNuevo = mapper.Map<ClienteNuevoModel, MeldeVio.EDMX.tbl_vtn_ClienteNuevo>(clienteNuevoModel);
                    //Retornar True si el proceso de delete es Exitoso
                    if (clienteNuevo.DeleteClienteNuevo(tbl_ClienteNuevo))
                        return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteNuevoService - Método: DeleteClienteNuevoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        #endregion Eliminar Cliente nuevo

        #region Actualizar cliente nuevo

        /// <summary>
        /// Same pattern as delete: the model is mapped into a detached entity and
        /// UpdateClienteNuevo decides how it is written. True is returned only when that call
        /// reports success.
        /// </summary>
        public bool UpdateClienteNuevoService(ClienteNuevoModel clienteNuevoModel)
        {
            try
            {
                if (clienteNuevoModel != null)
                {
                    var config = new MapperConfiguration(cfg => cfg.CreateMap<ClienteNuevoModel, MeldeVio.EDMX.tbl_vtn_ClienteNuevo>());
                    IMapper mapper = config.CreateMapper();
                    var tbl_ClienteNuevo = mapper.Map<ClienteNuevoModel, MeldeVio.EDMX.tbl_vtn_ClienteNuevo>(clienteNuevoModel);
                    //Retornar True si el proceso de update es Exitoso
                    if (clienteNuevo.UpdateClienteNuevo(tbl_ClienteNuevo))
                        return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteNuevoService - Método: UpdateClienteNuevoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        #endregion Actualizar Cliente nuevo

        #region Actualizar cliente nuevo web api


        /// <summary>
        /// Syncs mobile-sent clients onto existing rows, each found by Documento plus
        /// IdUsuarioMovil. If any one is not found, the method returns false at once, before any
        /// update runs, so a batch is either fully matched or not sent. The matched rows are then
        /// written in one UpdateClienteNuevo list call.
        /// </summary>
        public bool UpdateClienteNuevoWebApiService(List<ClienteNuevoModel> listClienteNuevoModel)
        {

            try
            {
                List<MeldeVio.EDMX.tbl_vtn_ClienteNuevo> listTblClienteNuevo = new List<MeldeVio.EDMX.tbl_vtn_ClienteNuevo>();
                if (listClienteNuevoModel != null)
                {
                    foreach (var item in listClienteNuevoModel)
                    {
                        // Loads the stored entity so that fields not assigned below, such as
                        // ResponsablePago, Observacion and TipoCliente, keep their stored values.
                        var tblClienteNuevo = clienteNuevo.SelectClienteNuevoWebApi(item.Documento, item.IdUsuarioMovil);
                        //Cambiar estados de cliente nuevo
                        if (tblClienteNuevo != null)
                        {
                            tblClienteNuevo.Ciudad = item.Ciudad;
                            tblClienteNuevo.Departamento = item.Departamento;
                            tblClienteNuevo.Direccion = item.Direccion;
                            tblClienteNuevo.Documento = item.Documento;
                            // Status flags EnvioServidor, Habilitado and RecibidoMovil are always
                            // forced to true on sync, regardless of the incoming values.
                            tblClienteNuevo.EnvioServidor = true;
                            tblClienteNuevo.Establecimiento = item.Establecimiento;
                            // FechaCreacion, FechaEnviadoServidor and FechaRecepcionMovil all take
                            // the server's local time at sync, so the creation date becomes the
                            // sync date.
                            tblClienteNuevo.FechaCreacion = DateTime.Now;
                            tblClienteNuevo.FechaEnviadoServidor = DateTime.Now;
                            // Convert.ToDateTime turns a null mobile start or end time into
                            // DateTime.MinValue instead of throwing.
                            tblClienteNuevo.FechaFinMovil = Convert.ToDateTime(item.FechaFinMovil);
                            tblClienteNuevo.FechaInicioMovil = Convert.ToDateTime(item.FechaInicioMovil);
                            tblClienteNuevo.FechaRecepcionMovil = DateTime.Now;
                            tblClienteNuevo.Habilitado = true;
                            tblClienteNuevo.IdCanalDistribucion = item.IdCanalDistribucion;
                            tblClienteNuevo.IdGrupoVentas = item.IdGrupoVentas;
                            tblClienteNuevo.IdOficinaVentas = item.IdOficinaVentas;
                            tblClienteNuevo.IdOrganizacionVentas = item.IdOrganizacionVentas;
                            tblClienteNuevo.IdTipoDocumento = item.IdTipoDocumento;
                            tblClienteNuevo.IdUsuarioMovil = item.IdUsuarioMovil;
                            tblClienteNuevo.IdZonaVenta = item.IdZonaVenta;
                            tblClienteNuevo.Latitud = item.Latitud;
                            tblClienteNuevo.Longitud = item.Longitud;
                            tblClienteNuevo.Nombre = item.Nombre;
                            tblClienteNuevo.RecibidoMovil = true;
                            tblClienteNuevo.Secuencia = item.Secuencia;
                            tblClienteNuevo.Telefono = item.Telefono;
                            listTblClienteNuevo.Add(tblClienteNuevo);
                        }
                        else
                            return false;
                    }
                    //Retornar True si el proceso de update es Exitoso
                    if (clienteNuevo.UpdateClienteNuevo(listTblClienteNuevo))
                        return true;
                }

            }
            catch (Exception ex)
            {
                // Failures from this method are logged under the name UpdateClienteNuevoService,
                // so log searches must use that name.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteNuevoService - Método: UpdateClienteNuevoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

        #endregion Actualizar cliente nuevo web api
        #endregion Servicios de base de datos
    }
}
