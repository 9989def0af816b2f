/*
 * Moves client data between the MeldeVio data layer and callers that use ClienteModel. Each method
 * asks the per-instance Cliente object for tbl_vtn_Cliente rows and turns them into ClienteModel
 * objects, or maps a model back to an entity and passes on the data layer's boolean result.
 * Conversion uses AutoMapper by property name or field-by-field copying. The filtered listing
 * narrows the full row set in memory, records the match count, then sorts and cuts one page.
 * Exceptions raised inside each method's try block are written through the RalroVex logger, and no
 * call order between methods is required.
 */
using SyraTra.Model;
using SyraTra.Model.Filtros;
using MeldeVio.EDMX;
using MeldeVio.BLL.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
namespace SyraTra.BLL
{
    /// <summary>
    /// Every instance creates its own data-access Cliente and RalroVex, and each method reports
    /// failure through a null or false result instead of throwing.
    /// </summary>
    public class ClienteService
    {
        /// <summary>
        /// One data-access object per service instance, reused by every method below, so all calls
        /// on a given service go through the same object.
        /// </summary>
        MeldeVio.BLL.Cliente cliente = new MeldeVio.BLL.Cliente();
        /// <summary>
        /// Receives the error text built in each catch block.
        /// </summary>
        RalroVex log = new RalroVex();

        /// <summary>
        /// Reads all rows and maps each one with AutoMapper by matching property names. An empty
        /// row list gives an empty result, while a null from the data layer or an exception gives
        /// null.
        /// </summary>
        public List<ClienteModel> ObtenerListaClienteService()
        {
            List<ClienteModel> listaClienteModel = new List<ClienteModel>();
            try
            {
                List<tbl_vtn_Cliente> listaCliente = cliente.SelectCliente();
                if (listaCliente != null)
                {
                    foreach (tbl_vtn_Cliente item in listaCliente)
                    {
                        ClienteModel clienteModel = new ClienteModel();
                        // A new mapper configuration is built for every row, and it replaces the
                        // empty ClienteModel created on the line above.
                        clienteModel = new MapperConfiguration(cfg => { cfg.CreateMap<tbl_vtn_Cliente, ClienteModel>(); }).CreateMapper().Map<tbl_vtn_Cliente, ClienteModel>(item);
                        listaClienteModel.Add(clienteModel);
                    }
                    return listaClienteModel;
                }
            }
            catch (Exception e)
            {
                // The logged text holds the exception message plus the full inner exception text,
                // or a fixed placeholder when there is no inner exception.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteService - Método: ObtenerListaClienteService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Loads every row, then filters, counts and pages entirely in memory. Each filter applies
        /// only when its value is set: a null string or an empty id list leaves the list unchanged,
        /// so an all-empty filter returns one page of all clients. A null filter or a null id list
        /// throws inside the try and yields null.
        /// </summary>
        public RespuestaClientePlanilla ObtenerListaClienteService2(FiltroClienteModel filtro)
        {
            RespuestaClientePlanilla response = new RespuestaClientePlanilla();
            List<ClienteModel> listaClienteModel = new List<ClienteModel>();
            try
            {
                List<tbl_vtn_Cliente> listaCliente = cliente.SelectCliente();
                if (listaCliente != null && filtro.Documento != null)
                {
                    // Substring match on DestinatarioMercancia with ordinal, case-sensitive
                    // comparison. For example, Documento "100" keeps "41003" but not "4010".
                    listaCliente = listaCliente.Where(x => x.DestinatarioMercancia.Contains(filtro.Documento)).ToList();
                }
                if (listaCliente != null && filtro.ResponsablePago != null)
                {
                        // When this filter is active, rows whose ResponsablePago is null are
                        // dropped, because the null check comes before Contains.
                        listaCliente = listaCliente.Where(x => x.ResponsablePago != null && x.ResponsablePago.Contains(filtro.ResponsablePago)).ToList();
                }
                //filtro Centro
                if (filtro.IdOficinaVenta.Count > 0)
                {
                    // Keeps rows whose office id appears in the list. The four id filters combine
                    // as AND, and each one acts as an OR over its own ids.
                    listaCliente = listaCliente.Where(lt => filtro.IdOficinaVenta.Contains(lt.IdOficinaVentas)).ToList();
                }
                //filtro Canal
                if (filtro.IdCanalDistribucion.Count > 0)
                {
                    listaCliente = listaCliente.Where(lt => filtro.IdCanalDistribucion.Contains(lt.IdCanalDistribucion)).ToList();
                }
                //filtro Vendedor
                if (filtro.IdGrupoVendedor.Count > 0)
                {
                    listaCliente = listaCliente.Where(lt => filtro.IdGrupoVendedor.Contains(lt.IdGrupoVendedor)).ToList();
                }
                //filtro Sociedad
                if (filtro.IdOrganizacionVenta.Count > 0)
                {
                    listaCliente = listaCliente.Where(lt => filtro.IdOrganizacionVenta.Contains(lt.IdOrganizacionVentas)).ToList();
                }

                // Stores the number of matching rows, taken before paging. For example, 57 matches
                // at 10 per page stores 57.
                response.NumeroPaginas = listaCliente.Count();

                //ordenando
                listaCliente = listaCliente.OrderBy(m => m.DestinatarioMercancia).Skip((filtro.PaginaActual - 1) * filtro.RegistrosPagina).Take(filtro.RegistrosPagina).ToList();
                // The page was sorted by DestinatarioMercancia and skipped (PaginaActual - 1) *
                // RegistrosPagina rows. For example, page 3 at 10 per page skips 20 and keeps rows
                // 21 to 30. ToList never yields null, so this branch runs whenever no exception
                // occurred, and a page past the end gives an empty Clientes list.
                if (listaCliente != null)
                {
                    foreach (tbl_vtn_Cliente item in listaCliente)
                    {
                        // Copies fourteen properties by hand instead of using AutoMapper, so a
                        // property added to both types must also be added here to appear in this
                        // listing.
                        ClienteModel clienteModel = new ClienteModel();
                        clienteModel.Id = item.Id;
                        clienteModel.DestinatarioMercancia = item.DestinatarioMercancia;
                        clienteModel.NombreDestinatarioMercancia = item.NombreDestinatarioMercancia;
                        clienteModel.NombreEstablecimiento = item.NombreEstablecimiento;
                        clienteModel.EstadoCartera = item.EstadoCartera;
                        clienteModel.ResponsablePago = item.ResponsablePago;
                        clienteModel.IdCanalDistribucion = item.IdCanalDistribucion;
                        clienteModel.IdOrganizacionVentas = item.IdOrganizacionVentas;
                        clienteModel.IdOficinaVentas = item.IdOficinaVentas;
                        clienteModel.IdGrupoVendedor = item.IdGrupoVendedor;
                        clienteModel.organizacionString = item.organizacionString;
                        clienteModel.oficinaString = item.oficinaString;
                        clienteModel.grupoString = item.grupoString;
                        clienteModel.EnablePlanilla = item.EnablePlanilla;
                        listaClienteModel.Add(clienteModel);
                    }
                    response.Clientes = listaClienteModel;

                    return response;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteService - Método: ObtenerListaClienteService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Looks up one client by id. A null or empty id returns null without calling the data
        /// layer, and so does a missing row or an exception.
        /// </summary>
        public ClienteModel ObtenerListaClienteService(string IdCliente)
        {
            try
            {
                if (!string.IsNullOrEmpty(IdCliente))
                {
                    tbl_vtn_Cliente tbl_Cliente = cliente.SelectCliente(IdCliente);
                    if (tbl_Cliente != null)
                    {
                        return new MapperConfiguration(cfg => { cfg.CreateMap<tbl_vtn_Cliente, ClienteModel>(); }).CreateMapper().Map<tbl_vtn_Cliente, ClienteModel>(tbl_Cliente);
                    }
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteService - Método: ObtenerListaClienteService Parametro: IdCliente  - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Maps the model to a new entity and inserts it. Returns true only when the data layer
        /// reports success, and false for a null model, a false result or an exception.
        /// </summary>
        public bool InsertarClienteService(ClienteModel clienteModel)
        {
            try
            {
                if (clienteModel != null)
                {
                    tbl_vtn_Cliente oCliente = new MapperConfiguration(cfg => { cfg.CreateMap<ClienteModel, tbl_vtn_Cliente>(); }).CreateMapper().Map<ClienteModel, tbl_vtn_Cliente>(clienteModel);
                    if (cliente.InsertCliente(oCliente))
                        return true;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteService - Método: InsertarClienteService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

        /// <summary>
        /// Builds the entity to delete from the model through the same mapping used for insert, and
        /// returns false on a null model, a failed delete or an exception.
        /// </summary>
        public bool DeleteClienteService(ClienteModel clienteModel)
        {
            try
            {
                if (clienteModel != null)
                {
                    tbl_vtn_Cliente oCliente = new MapperConfiguration(cfg => { cfg.CreateMap<ClienteModel, tbl_vtn_Cliente>(); }).CreateMapper().Map<ClienteModel, tbl_vtn_Cliente>(clienteModel);
                    if (cliente.DeleteCliente(oCliente))
                        return true;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteService - Método: DeleteCliente - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Maps the whole model onto a new entity before the update, so every mapped property of
        /// the model is passed to the data layer.
        /// </summary>
        public bool UpdateClienteService(ClienteModel clienteModel)
        {
            try
            {
                if (clienteModel != null)
                {
                    tbl_vtn_Cliente oCliente = new MapperConfiguration(cfg => { cfg.CreateMap<ClienteModel, tbl_vtn_Cliente>(); }).CreateMapper().Map<ClienteModel, tbl_vtn_Cliente>(clienteModel);
                    if (cliente.UpdateCliente(oCliente))
                        return true;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteService - Método: UpdateCliente - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

        /// <summary>
        /// Awaits the asynchronous read and returns models carrying only DestinatarioMercancia and
        /// NombreDestinatarioMercancia, leaving all other ClienteModel properties at their
        /// defaults. Exceptions thrown while awaiting are caught here and produce null, as in the
        /// synchronous version.
        /// </summary>
        public async Task<List<ClienteModel>> ObtenerListaClienteAsyncService()
        {
            List<ClienteModel> listaClienteModel = new List<ClienteModel>();
            try
            {
                List<tbl_vtn_Cliente> listaCliente = await cliente.SelectAsyncCliente();
                if (listaCliente != null)
                {
                    foreach (tbl_vtn_Cliente item in listaCliente)
                    {
                        ClienteModel clienteModel = new ClienteModel();
                        clienteModel.DestinatarioMercancia = item.DestinatarioMercancia;
                        clienteModel.NombreDestinatarioMercancia = item.NombreDestinatarioMercancia;
                        listaClienteModel.Add(clienteModel);
                    }
                    return listaClienteModel;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ClienteService - Método: ObtenerListaClienteService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
    }

}
