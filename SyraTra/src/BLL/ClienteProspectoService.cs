/*
 * Exposes the prospect-client records of the MeldeVio data layer to SyraTra as
 * ClienteProspectoModel objects. Reads return either one page or a single record. Inserts, updates
 * and deletes go the other way: each model is mapped to a tbl_vtn_ClienteProspecto entity before
 * the data-layer call. Every method builds its own AutoMapper configuration for the one direction
 * it needs, copying properties of matching name. Caught exceptions are written through the
 * RalroVex logger and turned into null or false rather than rethrown.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.Model;
using MeldeVio.EDMX;
using MeldeVio.BLL.Log;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyraTra.BLL
{
    public class ClienteProspectoService
    {
        /// <summary>
        /// Data-layer object shared by every method for the select, insert, update and delete
        /// calls; one instance lives as long as the service.
        /// </summary>
        ClienteProspecto clienteProspecto = new ClienteProspecto();
        /// <summary>
        /// Logger that each catch block sends the method name, the exception message and the inner
        /// exception text to.
        /// </summary>
        RalroVex log = new RalroVex();
        /// <summary>
        /// Returns one page of prospects ordered by IdContactoProspecto, wrapped with the total
        /// record count; null when an exception is caught.
        /// </summary>
        public RespuestaClientesProspecto ObtenerListaClienteProspectoService(int paginaActual, int registrosPagina)
        {
            RespuestaClientesProspecto respuestaClienteProspecto = new RespuestaClientesProspecto();
            List<ClienteProspectoModel> listClienteProspectoModel = new List<ClienteProspectoModel>();
            try
            {
                // Loads every prospect record; paging is done afterwards in memory, not in the
                // query.
                List<tbl_vtn_ClienteProspecto> listClienteProspecto = clienteProspecto.SelectClienteProspecto();
                // NumeroPaginas receives the total record count taken before paging: 45 records
                // give 45 whatever registrosPagina is.
                respuestaClienteProspecto.NumeroPaginas = listClienteProspecto.Count();
                // Ordering first keeps pages stable between calls. With paginaActual 3 and
                // registrosPagina 10 this skips 20 and takes records 21 to 30. With paginaActual 1
                // or lower the skip is zero or negative, so the first page comes back. A
                // registrosPagina of 0 yields an empty page.
                listClienteProspecto = listClienteProspecto.OrderBy(m => m.IdContactoProspecto).Skip((paginaActual - 1) * registrosPagina).Take(registrosPagina).ToList();
                if (listClienteProspecto != null)
                {
                    foreach (var item in listClienteProspecto)
                    {
                        ClienteProspectoModel clienteProspectoModel = new ClienteProspectoModel();
                        // A new mapper configuration is built for each record; it copies
                        // same-named properties from the entity into the model.
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<tbl_vtn_ClienteProspecto, ClienteProspectoModel>();
                        });
                        var mapper = config.CreateMapper();
                        clienteProspectoModel = mapper.Map<tbl_vtn_ClienteProspecto, ClienteProspectoModel>(item);
                        listClienteProspectoModel.Add(clienteProspectoModel);
                    }
                    // An empty page still returns a response holding an empty list rather than
                    // null.
                    respuestaClienteProspecto.ClientesProspecto = listClienteProspectoModel;
                    return respuestaClienteProspecto;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteProspectoService - Método: ObtenerListaClienteProspectoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            // Reached after a logged exception. A null list from the data layer also ends here,
            // because Count() throws on a null source.
            return null;
        }

        /// <summary>
        /// Overload that looks up a single prospect by its IdContactoProspecto string; null when no
        /// record is found or an exception is caught.
        /// </summary>
        public ClienteProspectoModel ObtenerListaClienteProspectoService(string IdContactoProspecto)
        {
            try
            {
                tbl_vtn_ClienteProspecto clienteProspectoBD = clienteProspecto.SelectClienteProspecto(IdContactoProspecto);
                if (clienteProspectoBD != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<tbl_vtn_ClienteProspecto, ClienteProspectoModel>();
                    });
                    var mapper = config.CreateMapper();
                    return mapper.Map<tbl_vtn_ClienteProspecto, ClienteProspectoModel>(clienteProspectoBD);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteProspectoService - Método: ObtenerListaClienteProspectoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Maps the model to an entity and inserts it; true only when the data layer reports
        /// success. A null model returns false without touching the data layer.
        /// </summary>
        public bool InsertarClienteProspectoService(ClienteProspectoModel clienteProspectoModel)
        {
            try
            {
                if( clienteProspectoModel != null)
                {

                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ClienteProspectoModel, tbl_vtn_ClienteProspecto>();
                    });
                    var mapper = config.CreateMapper();
                    tbl_vtn_ClienteProspecto clienteProspectoBD = mapper.Map<ClienteProspectoModel, tbl_vtn_ClienteProspecto>(clienteProspectoModel);
                    if (clienteProspecto.InsertClienteProspecto(clienteProspectoBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteProspectoService - Método: InsertarClienteProspectoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Maps the whole model into an entity and hands it to the data layer for deletion. A null
        /// model, a false result from the data layer or a caught exception all give false.
        /// </summary>
        public bool DeleteClienteProspectoService(ClienteProspectoModel clienteProspectoModel)
        {
            try
            {
                if(clienteProspectoModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ClienteProspectoModel, tbl_vtn_ClienteProspecto>();
                    });
                    var mapper = config.CreateMapper();
                    tbl_vtn_ClienteProspecto clienteProspectoBD = mapper.Map<ClienteProspectoModel, tbl_vtn_ClienteProspecto>(clienteProspectoModel);
                    if (clienteProspecto.DeleteClienteProspecto(clienteProspectoBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteProspectoService - Método: DeleteClienteProspectoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Same flow as insert and delete, passing the mapped entity to the data layer's update;
        /// false on null input, data-layer failure or exception.
        /// </summary>
        public bool UpdateClienteProspectoService(ClienteProspectoModel clienteProspectoModel)
        {
            try
            {
                if (clienteProspectoModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ClienteProspectoModel, tbl_vtn_ClienteProspecto>();
                    });
                    var mapper = config.CreateMapper();
                    tbl_vtn_ClienteProspecto clienteProspectoBD = mapper.Map<ClienteProspectoModel, tbl_vtn_ClienteProspecto>(clienteProspectoModel);
                    if (clienteProspecto.UpdateClienteProspecto(clienteProspectoBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteProspectoService - Método: UpdateClienteProspectoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Maps a batch of models into entities and updates them in one data-layer call. A null
        /// list returns false. An empty list is still passed through, so the result then depends on
        /// the data layer.
        /// </summary>
        public bool UpdateClienteProspectoWebApiService(List<ClienteProspectoModel> listClienteProspectoModel)
        {
            try
            {
                List<tbl_vtn_ClienteProspecto> listClienteProspectoBD = new List<tbl_vtn_ClienteProspecto>();
                if (listClienteProspectoModel != null)
                {
                    foreach (var clienteProspectoModel in listClienteProspectoModel)
                    {
                        // Each model gets its own freshly built mapper, and the mapped entities
                        // keep the input list's order.
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<ClienteProspectoModel, tbl_vtn_ClienteProspecto>();
                        });
                        var mapper = config.CreateMapper();
                        listClienteProspectoBD.Add(mapper.Map<ClienteProspectoModel, tbl_vtn_ClienteProspecto>(clienteProspectoModel));
                    }
                 
                    // True only when the data layer saved the whole batch.
                    return clienteProspecto.UpdateClienteProspectoWebApi(listClienteProspectoBD);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteProspectoService - Método: UpdateClienteProspectoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
