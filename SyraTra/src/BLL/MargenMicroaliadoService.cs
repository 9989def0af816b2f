/*
 * Converts sale-margin records between the data-layer entity tbl_vtn_MargenMicroaliado and
 * MargenMicroaliadoModel, and passes them to the MeldeVio data layer to list them, read one by Id,
 * insert and update. Reads call the data layer's Select methods and copy the scalar fields plus
 * each related collection into flat models, item by item. The related collections are distribution
 * channels, clients, client groups, sales offices, sales organizations, products, publications,
 * payers and day types. Writes go the other way through MapData, which looks up each referenced
 * related item again through its own service by key and maps the looked-up model into an entity.
 * Only items those services can find end up attached. Every public method catches exceptions,
 * writes them to the RalroVex log, and reports failure as null or false instead of throwing.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;
using Log = MeldeVio.BLL.Log;

namespace SyraTra.BLL
{
    /// <summary>
    /// Holds one data-layer object and one instance of each related service. They are created with
    /// the service and reused by every call, and no other state is carried between calls.
    /// </summary>
    public class MargenMicroaliadoService
    {
        //CONSTRUCTOR DE LA CAPA CLASES.
        private MeldeVio.BLL.MargenMicroaliado margenMicroaliado = new MeldeVio.BLL.MargenMicroaliado();
        private MeldeVio.BLL.CanalDistribucion canalDistribucion = new MeldeVio.BLL.CanalDistribucion();
        /// <summary>
        /// The lookup services in this group are used by MapData to resolve each related item from
        /// its key before it is attached to the entity being saved.
        /// </summary>
        private CanalDistribucionService canalDistribucionService = new CanalDistribucionService();
        private ClienteService clienteService = new ClienteService();
        private GrupoClienteService grupoClienteService = new GrupoClienteService();
        private OficinaVentaService oficinaVentaService = new OficinaVentaService();
        private OrganizacionVentaService organizacionVentaService = new OrganizacionVentaService();
        private ProductoService productoService = new ProductoService();
        private PublicacionService publicacionService = new PublicacionService();
        private ResponsablePagoService responsablePagoService = new ResponsablePagoService();
        private TipoDiaService tipoDiaService = new TipoDiaService();
        /// <summary>
        /// Error sink for every catch block here. Messages carry the project, class and method
        /// text, the exception message, and the full inner exception text or a fixed placeholder
        /// when there is none.
        /// </summary>
        private Log.RalroVex log = new Log.RalroVex();

        //CLASE PARA OPTENER LA LISTA MARGEN MICROALIADO
        public List<MargenMicroaliadoModel> ObtenerListaMargenMicroaliadoService()
        {
            // Created before the try so the success path returns it even when there are no rows.
            // An empty list then means there was no data, while null, which comes from the catch,
            // means the read failed.
            List<MargenMicroaliadoModel> listaMargenMicroaliadoModel = new List<MargenMicroaliadoModel>();
            try
            {
                MargenMicroaliadoModel margenMicroaliadoModel_;
                // Each row returned by the data layer becomes one model, added in the order the
                // data layer yields the rows.
                foreach (tbl_vtn_MargenMicroaliado item in margenMicroaliado.SelectMargenMicroaliado())
                {
                    margenMicroaliadoModel_ = new MargenMicroaliadoModel();
                    margenMicroaliadoModel_.Descuento = item.Descuento;
                    // The entity's ResponsablePago value is exposed under the model name
                    // CedulaMicroaliado. MapData performs the reverse assignment, so a change to
                    // either side must be made in both directions.
                    margenMicroaliadoModel_.CedulaMicroaliado = item.ResponsablePago;
                    margenMicroaliadoModel_.FechaFin = item.FechaFin;
                    margenMicroaliadoModel_.FechaInicio = item.FechaInicio;
                    margenMicroaliadoModel_.Id = item.Id;
                    // Each related collection is copied only when its navigation property is
                    // non-null. When it is null the model property is not assigned here, so a
                    // consumer can see an unset list instead of an empty one.
                    if(item.tbl_vtn_CanalDistribucion != null)
                    {
                        margenMicroaliadoModel_.CanalDistribucion = new List<CanalDistribucionModel>();
                        // Only the key and the description are copied, so the resulting models are
                        // flat and hold no reference back to the entities.
                        foreach (tbl_vtn_CanalDistribucion itemCanalDistribucion in item.tbl_vtn_CanalDistribucion)
                        {
                            CanalDistribucionModel canalDistribucionModel = new CanalDistribucionModel();
                            canalDistribucionModel.IdCanalDistribucion = itemCanalDistribucion.IdCanalDistribucion;
                            canalDistribucionModel.CanalDistribucion = itemCanalDistribucion.CanalDistribucion;
                            margenMicroaliadoModel_.CanalDistribucion.Add(canalDistribucionModel);
                        }
                    }

                    if (item.tbl_vtn_Cliente != null)
                    {
                        margenMicroaliadoModel_.Cliente = new List<ClienteModel>();
                        foreach (tbl_vtn_Cliente itemCliente in item.tbl_vtn_Cliente)
                        {
                            // In this listing a client carries Id, DestinatarioMercancia and
                            // NombreResponsablePago. The read by Id below fills
                            // DestinatarioMercancia and NombreDestinatarioMercancia instead, so
                            // the two reads return clients with different fields set.
                            ClienteModel clienteModel = new ClienteModel();
                            clienteModel.Id = itemCliente.Id;
                            clienteModel.DestinatarioMercancia = itemCliente.DestinatarioMercancia;
                            clienteModel.NombreResponsablePago = itemCliente.NombreResponsablePago;
                            margenMicroaliadoModel_.Cliente.Add(clienteModel);
                        }
                    }

                    if (item.tbl_vtn_GrupoClientes != null)
                    {
                        margenMicroaliadoModel_.GrupoClientes = new List<GrupoClienteModel>();
                        foreach (tbl_vtn_GrupoClientes itemGrupoCliente in item.tbl_vtn_GrupoClientes)
                        {
                            GrupoClienteModel gruopClienteModel = new GrupoClienteModel();
                            gruopClienteModel.IdGrupoClientes = itemGrupoCliente.IdGrupoClientes;
                            gruopClienteModel.GrupoClientes = itemGrupoCliente.GrupoClientes;
                            margenMicroaliadoModel_.GrupoClientes.Add(gruopClienteModel);
                        }
                    }

                    if (item.tbl_vtn_OficinaVentas != null)
                    {
                        margenMicroaliadoModel_.OficinaVentas = new List<OficinaVentaModel>();
                        foreach (tbl_vtn_OficinaVentas itemOficinaVenta in item.tbl_vtn_OficinaVentas)
                        {
                            OficinaVentaModel oficinaVentaModel = new OficinaVentaModel();
                            oficinaVentaModel.IdOficinaVentas = itemOficinaVenta.IdOficinaVentas;
                            oficinaVentaModel.OficinaVentas = itemOficinaVenta.OficinaVentas;
                            margenMicroaliadoModel_.OficinaVentas.Add(oficinaVentaModel);
                        }
                    }

                    // Sales organizations, products and publications follow the same
                    // copy-when-present rule, each keeping only its key and description.
                    if (item.tbl_vtn_OrganizacionVentas != null)
                    {
                        margenMicroaliadoModel_.OrganizacionVentas = new List<OrganizacionVentaModel>();
                        foreach (tbl_vtn_OrganizacionVentas itemOrganizacionVenta in item.tbl_vtn_OrganizacionVentas)
                        {
                            OrganizacionVentaModel organizacionVentaModel = new OrganizacionVentaModel();
                            organizacionVentaModel.IdOrganizacionVentas = itemOrganizacionVenta.IdOrganizacionVentas;
                            organizacionVentaModel.OrganizacionVentas = itemOrganizacionVenta.OrganizacionVentas;
                            margenMicroaliadoModel_.OrganizacionVentas.Add(organizacionVentaModel);
                        }
                    }

                    if (item.tbl_vtn_Producto != null)
                    {
                        margenMicroaliadoModel_.Producto = new List<ProductoModel>();
                        foreach (tbl_vtn_Producto itemProducto in item.tbl_vtn_Producto)
                        {
                            ProductoModel productoModel = new ProductoModel();
                            productoModel.IdProducto = itemProducto.IdProducto;
                            productoModel.DeProducto = itemProducto.DeProducto;
                            margenMicroaliadoModel_.Producto.Add(productoModel);
                        }
                    }


                    if (item.tbl_vtn_Publicacion != null)
                    {
                        margenMicroaliadoModel_.Publicacion = new List<PublicacionModel>();
                        foreach (tbl_vtn_Publicacion itemPublicacion in item.tbl_vtn_Publicacion)
                        {
                            PublicacionModel publicacionModel = new PublicacionModel();
                            publicacionModel.IdPublicacion = itemPublicacion.IdPublicacion;
                            publicacionModel.DePublicacion = itemPublicacion.DePublicacion;
                            margenMicroaliadoModel_.Publicacion.Add(publicacionModel);
                        }
                    }

                    // Payers are copied by their ResponsablePago value and name; this related list
                    // is separate from the scalar ResponsablePago copied into CedulaMicroaliado
                    // above.
                    if (item.tbl_vtn_ResponsablePago != null)
                    {
                        margenMicroaliadoModel_.ResponsablePagos = new List<ResponsablePagoModel>();
                        foreach (tbl_vtn_ResponsablePago itemResponsablePago in item.tbl_vtn_ResponsablePago)
                        {
                            ResponsablePagoModel responsablePagoModel = new ResponsablePagoModel();
                            responsablePagoModel.ResponsablePago = itemResponsablePago.ResponsablePago;
                            responsablePagoModel.NombreResponsablePago = itemResponsablePago.NombreResponsablePago;
                            margenMicroaliadoModel_.ResponsablePagos.Add(responsablePagoModel);
                        }
                    }

                    if (item.tbl_vtn_TipoDia != null)
                    {
                        // Day types are stored on the model property DiaSemana, not under a
                        // TipoDia name, and MapData reads that same property back when saving.
                        margenMicroaliadoModel_.DiaSemana = new List<TipoDiaModel>();
                        foreach (tbl_vtn_TipoDia itemTipoDia in item.tbl_vtn_TipoDia)
                        {
                            TipoDiaModel tipoDiaModel = new TipoDiaModel();
                            tipoDiaModel.IdTipoDia = itemTipoDia.IdTipoDia;
                            tipoDiaModel.DeTipoDia = itemTipoDia.DeTipoDia;
                            margenMicroaliadoModel_.DiaSemana.Add(tipoDiaModel);
                        }
                    }
                    // The model is added only after all nine collections are filled. An exception
                    // anywhere in a row jumps to the catch, and the whole list is discarded, not
                    // just that row.
                    listaMargenMicroaliadoModel.Add(margenMicroaliadoModel_);
                }                    
                if (listaMargenMicroaliadoModel != null)
                {
                    return listaMargenMicroaliadoModel;
                }
            }
            catch (Exception ex)
            {
                // Logs and falls through to the final return null, so no partial list reaches the
                // caller.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: MargenMicroaliadoService - Método: ObtenerListaMargenMicroaliadoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        //CLASE PARA OPTENER EL MARGEN MICROALIADO POR ID
        public MargenMicroaliadoModel ObtenerListaMargenMicroaliadoService(long Id)
        {
            // This first instance is replaced by the AutoMapper result before anything is
            // returned, so it never reaches the caller on its own.
            MargenMicroaliadoModel margenMicroaliadoModel = new MargenMicroaliadoModel();
            try
            {
                // A zero or negative Id skips the query entirely and ends in the final return
                // null. That is the same result as a missing row or a failure.
                if (Id > 0)
                {
                    // When no row has this Id, the result is null and control also reaches the
                    // null return at the bottom.
                    tbl_vtn_MargenMicroaliado obj = margenMicroaliado.SelectMargenMicroaliado(Id);
                    if (obj != null)
                    {
                        // Builds a new AutoMapper configuration on each call and copies the
                        // properties whose names match on both types. Properties with different
                        // names, such as CedulaMicroaliado, are assigned by hand afterwards.
                        margenMicroaliadoModel = new MapperConfiguration(cfg => cfg.CreateMap<tbl_vtn_MargenMicroaliado, MargenMicroaliadoModel>())
                                                        .CreateMapper()
                                                        .Map<tbl_vtn_MargenMicroaliado, MargenMicroaliadoModel>(obj);
                        margenMicroaliadoModel.CedulaMicroaliado = obj.ResponsablePago;

                        List<CanalDistribucionModel> canaldistribucion_ = new List<CanalDistribucionModel>();
                        // Unlike the other collections, distribution channels are tested by count
                        // instead of for null. With zero channels the model's CanalDistribucion
                        // keeps whatever the AutoMapper step left there. Count() is called on the
                        // collection directly, so any exception it raises sends this read to the
                        // catch and a null result.
                        if(obj.tbl_vtn_CanalDistribucion.Count() > 0 )
                        {
                            foreach(tbl_vtn_CanalDistribucion item in obj.tbl_vtn_CanalDistribucion)
                            {
                                CanalDistribucionModel canalDistribucionModel = new CanalDistribucionModel();
                                canalDistribucionModel.IdCanalDistribucion = item.IdCanalDistribucion;                                
                                canalDistribucionModel.CanalDistribucion = item.CanalDistribucion;
                                canaldistribucion_.Add(canalDistribucionModel);
                            }
                            margenMicroaliadoModel.CanalDistribucion = canaldistribucion_;
                        }

                        // The remaining collections follow one rule: when the navigation property
                        // is present it is rebuilt as a new list of flat models, otherwise the
                        // model keeps the value the mapping step gave it.
                        if (obj.tbl_vtn_Producto != null)
                        {
                            List<ProductoModel> producto_ = new List<ProductoModel>();
                            foreach (tbl_vtn_Producto item in obj.tbl_vtn_Producto)
                            {
                                ProductoModel productoModel = new ProductoModel();
                                productoModel.IdProducto = item.IdProducto;
                                productoModel.DeProducto = item.DeProducto;
                                producto_.Add(productoModel);
                            }
                            margenMicroaliadoModel.Producto = producto_;
                        }

                        if (obj.tbl_vtn_OrganizacionVentas != null)
                        {
                            List<OrganizacionVentaModel> organizacionventa_ = new List<OrganizacionVentaModel>();
                            foreach (tbl_vtn_OrganizacionVentas item in obj.tbl_vtn_OrganizacionVentas)
                            {
                                OrganizacionVentaModel organizacionVentaModel = new OrganizacionVentaModel();
                                organizacionVentaModel.IdOrganizacionVentas = item.IdOrganizacionVentas;
                                organizacionVentaModel.OrganizacionVentas = item.OrganizacionVentas;
                                organizacionventa_.Add(organizacionVentaModel);
                            }
                            margenMicroaliadoModel.OrganizacionVentas = organizacionventa_;
                        }

                        if (obj.tbl_vtn_Cliente != null)
                        {
                            List<ClienteModel> cliente_= new List<ClienteModel>();
                            foreach (tbl_vtn_Cliente item in obj.tbl_vtn_Cliente)
                            {
                                ClienteModel clienteModel = new ClienteModel();
                                // Clients here are identified only by DestinatarioMercancia and
                                // its name; Id is not copied in this read, unlike the full listing
                                // above.
                                clienteModel.DestinatarioMercancia = item.DestinatarioMercancia;
                                clienteModel.NombreDestinatarioMercancia = item.NombreDestinatarioMercancia;
                                cliente_.Add(clienteModel);
                            }
                            margenMicroaliadoModel.Cliente = cliente_;
                        }

                        if (obj.tbl_vtn_GrupoClientes != null)
                        {
                            List<GrupoClienteModel> grupocliente_ = new List<GrupoClienteModel>();
                            foreach (tbl_vtn_GrupoClientes item in obj.tbl_vtn_GrupoClientes)
                            {
                                GrupoClienteModel grupoclienteModel = new GrupoClienteModel();
                                grupoclienteModel.IdGrupoClientes = item.IdGrupoClientes;
                                grupoclienteModel.GrupoClientes = item.GrupoClientes;
                                grupocliente_.Add(grupoclienteModel);
                            }
                            margenMicroaliadoModel.GrupoClientes = grupocliente_;
                        }

                        if (obj.tbl_vtn_OficinaVentas != null)
                        {
                            List<OficinaVentaModel> oficinaventa_ = new List<OficinaVentaModel>();
                            foreach (tbl_vtn_OficinaVentas item in obj.tbl_vtn_OficinaVentas)
                            {
                                OficinaVentaModel oficinaVentaModel = new OficinaVentaModel();
                                oficinaVentaModel.IdOficinaVentas = item.IdOficinaVentas;
                                oficinaVentaModel.OficinaVentas = item.OficinaVentas;
                                oficinaventa_.Add(oficinaVentaModel);
                            }
                            margenMicroaliadoModel.OficinaVentas = oficinaventa_;
                        }

                        // Publications, payers and day types are rebuilt with the same
                        // key-plus-description copy used in the listing.
                        if (obj.tbl_vtn_Publicacion != null)
                        {
                            List<PublicacionModel> publicacion_= new List<PublicacionModel>();
                            foreach (tbl_vtn_Publicacion item in obj.tbl_vtn_Publicacion)
                            {
                                PublicacionModel publicacionModel = new PublicacionModel();
                                publicacionModel.IdPublicacion = item.IdPublicacion;
                                publicacionModel.DePublicacion = item.DePublicacion;
                                publicacion_.Add(publicacionModel);
                            }
                            margenMicroaliadoModel.Publicacion = publicacion_;
                        }

                        if (obj.tbl_vtn_ResponsablePago != null)
                        {
                            List<ResponsablePagoModel> responsablepago_ = new List<ResponsablePagoModel>();
                            foreach (tbl_vtn_ResponsablePago item in obj.tbl_vtn_ResponsablePago)
                            {
                                ResponsablePagoModel responsablePagoModel = new ResponsablePagoModel();
                                responsablePagoModel.ResponsablePago = item.ResponsablePago;
                                responsablePagoModel.NombreResponsablePago = item.NombreResponsablePago;
                                responsablepago_.Add(responsablePagoModel);
                            }
                            margenMicroaliadoModel.ResponsablePagos = responsablepago_;
                        }

                        if (obj.tbl_vtn_TipoDia != null)
                        {
                            List<TipoDiaModel> tipodia_ = new List<TipoDiaModel>();
                            foreach (tbl_vtn_TipoDia item in obj.tbl_vtn_TipoDia)
                            {
                                TipoDiaModel tipoDiaModel = new TipoDiaModel();
                                tipoDiaModel.IdTipoDia = item.IdTipoDia;
                                tipoDiaModel.DeTipoDia = item.DeTipoDia;
                                tipodia_.Add(tipoDiaModel);
                            }
                            margenMicroaliadoModel.DiaSemana = tipodia_;
                        }

                        // Reached only on the success path; every other path ends in return null.
                        return margenMicroaliadoModel;
                    }
                }
            }
            catch (Exception ex)
            {
                // After logging, the method returns null exactly as it does for a non-positive Id
                // or a missing row, so callers cannot tell these cases apart from the result
                // alone.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: GrupoClienteService - Método: ObtenerListaGrupoClienteService Parametro: IdGrupoCliente "+ " - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        //CLASE PARA INSERTAR EL MARGEN MICROALIADO
        public bool InsertarMargenMicroaliaService(MargenMicroaliadoModel margenMicroaliadoModel)
        {
            try
            {
                // A null model is rejected with false without touching the data layer or the
                // lookup services.
                if (margenMicroaliadoModel != null)
                {
                    // MapData resolves the related items through the lookup services before the
                    // insert. The result is true only when the data layer reports success, and any
                    // exception thrown while mapping or inserting is logged and turned into false.
                    if (margenMicroaliado.InsertMargenMicroaliado(MapData(margenMicroaliadoModel)))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message text and inner exception are recorded; the model that failed is
                // not logged, and the caller just receives false.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: MargenMicroaliadoService - Método: InsertarMargenMicroaliadoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }


        //CLASE PARA ACTUALIZAR EL MARGEN MICROALIADO
        public bool UpdateMargenMicroaliadoService(MargenMicroaliadoModel margenMicroaliadoModel)
        {
            try
            {
                // As with insert, a null model yields false without any lookup or data-layer call.
                if (margenMicroaliadoModel != null)
                {
                    tbl_vtn_MargenMicroaliado mod = new tbl_vtn_MargenMicroaliado();
                    mod = MapData(margenMicroaliadoModel);
                    // MapData does not copy Id, so it is set here. Without this line the entity
                    // sent to the data layer would carry its default Id instead of the row's Id.
                    mod.Id = margenMicroaliadoModel.Id;

                    // Returns true only when the data layer reports the update succeeded. Related
                    // collections are sent as MapData rebuilt them from fresh lookups, not as the
                    // caller supplied them.
                    if (margenMicroaliado.UpdateMargenMicroaliado(mod))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Mapping and update exceptions both end here and surface to the caller only as
                // false.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: MargenMicroaliadoService - Método: UpdateMargenMicroaliado - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }


        //CLASE  MAPEAR LOS DATOS DE LA CAPA MODELOS
        private tbl_vtn_MargenMicroaliado MapData(MargenMicroaliadoModel margenMicroaliadoModel)
        {
            // Builds a new entity and has no try block of its own. Lookup or mapping exceptions
            // therefore propagate to the insert or update caller, which logs them and returns
            // false.
            tbl_vtn_MargenMicroaliado margenMicroaliadoLORVARA = new tbl_vtn_MargenMicroaliado();

            // Copies only the scalar fields. Id is left out and is set by
            // UpdateMargenMicroaliadoService when it is needed.
            margenMicroaliadoLORVARA.Descuento = margenMicroaliadoModel.Descuento;
            margenMicroaliadoLORVARA.FechaFin = margenMicroaliadoModel.FechaFin;
            margenMicroaliadoLORVARA.FechaInicio = margenMicroaliadoModel.FechaInicio;
            margenMicroaliadoLORVARA.ResponsablePago = margenMicroaliadoModel.CedulaMicroaliado;

            // Every related collection follows the same pattern. A null list leaves the entity's
            // navigation property untouched, an empty list assigns an empty collection, and each
            // item is replaced by a fresh lookup through its service.
            if(margenMicroaliadoModel.CanalDistribucion != null)
            {
                ICollection<tbl_vtn_CanalDistribucion> canaldistribucion_ = new List<tbl_vtn_CanalDistribucion>();
                foreach (CanalDistribucionModel item in margenMicroaliadoModel.CanalDistribucion)
                {
                    // Only the key from the incoming item is used, and any other fields it carries
                    // are ignored. The values returned by the service are mapped instead. Example:
                    // three channel ids where one is not found produce an entity with two channels
                    // and no error.
                    CanalDistribucionModel cd = canalDistribucionService.ObtenerListaCanalDistribucionService(item.IdCanalDistribucion);
                    if(cd != null)
                    {
                        // A new AutoMapper configuration is built for every item, so a list of n
                        // items costs n service lookups and n mapper configurations.
                        tbl_vtn_CanalDistribucion itemD = new MapperConfiguration(cfg => cfg.CreateMap<CanalDistribucionModel, tbl_vtn_CanalDistribucion>())
                                                    .CreateMapper()
                                                    .Map<CanalDistribucionModel, tbl_vtn_CanalDistribucion>(cd);
                        canaldistribucion_.Add(itemD);
                    }
                }
                margenMicroaliadoLORVARA.tbl_vtn_CanalDistribucion = canaldistribucion_;
            }

            if (margenMicroaliadoModel.Cliente != null)
            {
                ICollection<tbl_vtn_Cliente> cliente_ = new List<tbl_vtn_Cliente>();
                foreach (ClienteModel item in margenMicroaliadoModel.Cliente)
                {
                    // The empty instance created here is replaced by the mapped one, and an entity
                    // is added only when the lookup returns a client.
                    tbl_vtn_Cliente itemM = new tbl_vtn_Cliente();
                    // Clients are looked up by DestinatarioMercancia, not by Id, so the incoming
                    // client must carry that value to be attached.
                    ClienteModel cliente = clienteService.ObtenerListaClienteService(item.DestinatarioMercancia);
                    if (cliente != null)
                    {
                        itemM = new MapperConfiguration(cfg => cfg.CreateMap<ClienteModel, tbl_vtn_Cliente>())
                                                    .CreateMapper()
                                                    .Map<ClienteModel, tbl_vtn_Cliente>(cliente);
                        cliente_.Add(itemM);
                    }
                }
                margenMicroaliadoLORVARA.tbl_vtn_Cliente = cliente_;
            }

            if (margenMicroaliadoModel.GrupoClientes != null)
            {
                ICollection<tbl_vtn_GrupoClientes> grupocliente_ = new List<tbl_vtn_GrupoClientes>();
                foreach (GrupoClienteModel item in margenMicroaliadoModel.GrupoClientes)
                {
                    tbl_vtn_GrupoClientes itemG = new tbl_vtn_GrupoClientes();
                    // Client groups are resolved by IdGrupoClientes; a group the service cannot
                    // return is dropped silently.
                    GrupoClienteModel grupo = grupoClienteService.ObtenerListaGrupoClienteService(item.IdGrupoClientes);
                    if (grupo != null)
                    {
                        itemG = new MapperConfiguration(cfg => cfg.CreateMap<GrupoClienteModel, tbl_vtn_GrupoClientes>())
                                                    .CreateMapper()
                                                    .Map<GrupoClienteModel, tbl_vtn_GrupoClientes>(grupo);
                        grupocliente_.Add(itemG);
                    }
                }
                margenMicroaliadoLORVARA.tbl_vtn_GrupoClientes = grupocliente_;
            }

            if (margenMicroaliadoModel.OficinaVentas != null)
            {
                ICollection<tbl_vtn_OficinaVentas> oficinaventa_ = new List<tbl_vtn_OficinaVentas>();
                foreach (OficinaVentaModel item in margenMicroaliadoModel.OficinaVentas)
                {
                    tbl_vtn_OficinaVentas itemO = new tbl_vtn_OficinaVentas();
                    // Sales offices are resolved by IdOficinaVentas, and only those found are
                    // mapped and kept.
                    OficinaVentaModel oficina = oficinaVentaService.ObtenerListaOficinaVentaService(item.IdOficinaVentas);
                    if (oficina != null)
                    {
                        itemO = new MapperConfiguration(cfg => cfg.CreateMap<OficinaVentaModel, tbl_vtn_OficinaVentas>())
                                                    .CreateMapper()
                                                    .Map<OficinaVentaModel, tbl_vtn_OficinaVentas>(oficina);
                        oficinaventa_.Add(itemO);
                    }
                }
                margenMicroaliadoLORVARA.tbl_vtn_OficinaVentas = oficinaventa_;
            }

            if (margenMicroaliadoModel.OrganizacionVentas != null)
            {
                ICollection<tbl_vtn_OrganizacionVentas> organizacionventa_ = new List<tbl_vtn_OrganizacionVentas>();
                foreach (OrganizacionVentaModel item in margenMicroaliadoModel.OrganizacionVentas)
                {
                    tbl_vtn_OrganizacionVentas itemO = new tbl_vtn_OrganizacionVentas();
                    // Sales organizations are resolved by IdOrganizacionVentas, with the same
                    // silent drop when the lookup returns null.
                    OrganizacionVentaModel organizacion = organizacionVentaService.ObtenerListaOrganizacionVentaService(item.IdOrganizacionVentas);
                    if (organizacion != null)
                    {
                        itemO = new MapperConfiguration(cfg => cfg.CreateMap<OrganizacionVentaModel, tbl_vtn_OrganizacionVentas>())
                                                    .CreateMapper()
                                                    .Map<OrganizacionVentaModel, tbl_vtn_OrganizacionVentas>(organizacion);
                        organizacionventa_.Add(itemO);
                    }
                }
                margenMicroaliadoLORVARA.tbl_vtn_OrganizacionVentas = organizacionventa_;
            }

            if (margenMicroaliadoModel.Producto != null)
            {
                ICollection<tbl_vtn_Producto> producto_ = new List<tbl_vtn_Producto>();
                foreach (ProductoModel item in margenMicroaliadoModel.Producto)
                {
                    tbl_vtn_Producto itemT = new tbl_vtn_Producto();
                    // Products are resolved by IdProducto; the description sent by the caller is
                    // discarded in favour of the looked-up one.
                    ProductoModel producto = productoService.ObtenerListaProductoService(item.IdProducto);
                    if (producto != null)
                    {
                        itemT = new MapperConfiguration(cfg => cfg.CreateMap<ProductoModel, tbl_vtn_Producto>())
                                                    .CreateMapper()
                                                    .Map<ProductoModel, tbl_vtn_Producto>(producto);
                        producto_.Add(itemT);
                    }
                }
                margenMicroaliadoLORVARA.tbl_vtn_Producto = producto_;
            }

            if (margenMicroaliadoModel.Publicacion != null)
            {
                ICollection<tbl_vtn_Publicacion> publicacion_ = new List<tbl_vtn_Publicacion>();
                foreach (PublicacionModel item in margenMicroaliadoModel.Publicacion)
                {
                    tbl_vtn_Publicacion itemT = new tbl_vtn_Publicacion();
                    // Publications are resolved by IdPublicacion and mapped from the service's
                    // result.
                    PublicacionModel publicacion = publicacionService.ObtenerListaPublicacionService(item.IdPublicacion);
                    if (publicacion != null)
                    {
                        itemT = new MapperConfiguration(cfg => cfg.CreateMap<PublicacionModel, tbl_vtn_Publicacion>())
                                                    .CreateMapper()
                                                    .Map<PublicacionModel, tbl_vtn_Publicacion>(publicacion);
                        publicacion_.Add(itemT);
                    }
                }
                margenMicroaliadoLORVARA.tbl_vtn_Publicacion = publicacion_;
            }

            if (margenMicroaliadoModel.ResponsablePagos != null)
            {
                ICollection<tbl_vtn_ResponsablePago> respago_ = new List<tbl_vtn_ResponsablePago>();
                foreach (ResponsablePagoModel item in margenMicroaliadoModel.ResponsablePagos)
                {
                    tbl_vtn_ResponsablePago itemD = new tbl_vtn_ResponsablePago();
                    // Payers are resolved by their ResponsablePago value. This collection is
                    // distinct from the scalar ResponsablePago filled from CedulaMicroaliado
                    // above, and the two are not checked against each other.
                    ResponsablePagoModel responsablePago = responsablePagoService.ObtenerListaResponsablePagoService(item.ResponsablePago);
                    if (responsablePago != null)
                    {
                        itemD = new MapperConfiguration(cfg => cfg.CreateMap<ResponsablePagoModel, tbl_vtn_ResponsablePago>())
                                                    .CreateMapper()
                                                    .Map<ResponsablePagoModel, tbl_vtn_ResponsablePago>(responsablePago);
                        respago_.Add(itemD);
                    }
                }
                margenMicroaliadoLORVARA.tbl_vtn_ResponsablePago = respago_;
            }

            if (margenMicroaliadoModel.DiaSemana != null)
            {
                ICollection<tbl_vtn_TipoDia> tipodia_ = new List<tbl_vtn_TipoDia>();
                foreach (TipoDiaModel item in margenMicroaliadoModel.DiaSemana)
                {
                    tbl_vtn_TipoDia itemD = new tbl_vtn_TipoDia();
                    // Day types come from the model's DiaSemana list, are resolved by IdTipoDia,
                    // and are stored in tbl_vtn_TipoDia on the entity.
                    TipoDiaModel tipo = tipoDiaService.ObtenerListaTipoDiaService(item.IdTipoDia);
                    if (tipo != null)
                    {
                        itemD = new MapperConfiguration(cfg => cfg.CreateMap<TipoDiaModel, tbl_vtn_TipoDia>())
                                                    .CreateMapper()
                                                    .Map<TipoDiaModel, tbl_vtn_TipoDia>(tipo);
                        tipodia_.Add(itemD);
                    }
                }
                margenMicroaliadoLORVARA.tbl_vtn_TipoDia = tipodia_;
            }           


            // The returned entity is newly built, and the input model is only read, never changed.
            return margenMicroaliadoLORVARA;
        }
    }
}
