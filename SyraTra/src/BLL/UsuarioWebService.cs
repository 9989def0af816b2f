/*
 * Converts web-user records between the view models and the database entities, and answers list,
 * single-user and username lookups for the business layer. Insert and update both go through
 * MapData, which copies scalar fields with AutoMapper and rebuilds the office, seller-group, zone
 * and sales-organization links from code strings via the lookup services. Reads go the other way:
 * entities from the data-layer UsuarioWeb object are filtered, paged and copied by hand into
 * models, with each related collection rebuilt as a fresh list. Every public method except
 * UsuarioWebuser catches all exceptions, writes them to the log and returns false or null instead
 * of throwing.
 */
using AutoMapper;
using SyraTra.Model;
using SyraTra.Model.Filtros;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyraTra.BLL
{
    /// <summary>
    /// Holds no per-request state beyond the service and data-access instances created with it, so
    /// one instance can serve several calls in sequence.
    /// </summary>
    public class UsuarioWebService
    {

        /// <summary>
        /// Lookup services used only by MapData to resolve each code string into a model before it
        /// is mapped onto an entity link.
        /// </summary>
        private OrganizacionVentaService organizacionVentaService = new OrganizacionVentaService();
        private OficinaVentaService oficinaVentaService = new OficinaVentaService();
        private GrupoVendedorService grupoVendedorService = new GrupoVendedorService();
        private ZonaVentaService zonaVentaService = new ZonaVentaService();
        private RolService rolService = new RolService();

        /// <summary>
        /// Data-access object that every read and write goes through; methods that declare a local
        /// named usuarioWeb reach this field as this.usuarioWeb.
        /// </summary>
        private MeldeVio.BLL.UsuarioWeb usuarioWeb = new MeldeVio.BLL.UsuarioWeb();

        /// <summary>
        /// Error sink shared by each catch block, which writes the project, class and method names,
        /// the message and the inner exception text, or "No hay inner" when there is none.
        /// </summary>
        private RalroVex log = new RalroVex();
        /// <summary>
        /// Metodo para insertar DB-UsurioWeb
        /// </summary>
        /// <param name="usuarioWebModel">Usuario Web</param>
        /// <returns>Devuelve Verdadero o Falso</returns>
        public bool InsertUsuarioWebService(UsuarioWebModel usuarioWebModel)
        {
            // Any exception from mapping, lookups or the insert is logged and turns into a false
            // result rather than propagating.
            try
            {
                // A null model skips all work and falls through to false.
                if (usuarioWebModel != null)
                {
                    // The role id is read here and passed to InsertUsuarioWeb as a separate
                    // argument, because the mapped entity gets no role link in this method.
                    var rol = usuarioWebModel.Rol;
                    var usuarioweb = new tbl_vtn_UsuarioWeb();
                    usuarioweb = MapData(usuarioWebModel);
                    // Overwrites the timestamp MapData already set, so the stored creation time is
                    // taken after all the lookups in MapData have run.
                    usuarioweb.Fecha = DateTime.Now;
                    if (usuarioWeb.InsertUsuarioWeb(usuarioweb, rol))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex(
                    "Proyecto: SyraTra - Clase: UsuarioWebService - Método: InsertUsuarioWebService - Error: " +
                    ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            // Reached for a null model, for a false return from InsertUsuarioWeb and after a
            // logged exception alike, so callers cannot tell these apart.
            return false;
        }

        /// <summary>
        /// Metodo para actualizar DB-UsurioWeb
        /// </summary>
        /// <param name="usuarioWebModel">Usuario Web</param>
        /// <returns>Devuelve Verdadero o Falso</returns>
        public bool UpdateUsuarioWebService(UsuarioWebModel usuarioWebModel)
        {
            try
            {
                // Null input returns false without logging.
                if (usuarioWebModel != null)
                {
                    // This local shadows the data-access field, which is why the update call below
                    // goes through this.usuarioWeb.
                    var usuarioWeb = new tbl_vtn_UsuarioWeb();
                    usuarioWeb = MapData(usuarioWebModel);
                    // Replaces the role links with exactly one link built from the model's Rol and
                    // Id; for example Rol 3 and Id 17 give a single link with IdRole 3 and
                    // IdUsuario 17, whatever roles the user held before.
                    usuarioWeb.tbl_vtn_UsuarioWebRol = new List<tbl_vtn_UsuarioWebRol>() { new tbl_vtn_UsuarioWebRol() { IdRole = usuarioWebModel.Rol, IdUsuario = usuarioWebModel.Id } };
                    if (this.usuarioWeb.UpdateUsuarioWeb(usuarioWeb))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex(
                    "Proyecto: SyraTra - Clase: UsuarioWebService - Método: UpdateUsuarioWebService - Error: " +
                    ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            // Same outcome for null input, a failed update or a caught exception.
            return false;
        }


        /// <summary>
        /// Metodo para obtener la lista de Usuarios Web
        /// </summary>
        /// <param name="filtro">Filtro</param>
        /// <returns>Lista de Usuarios Web</returns>
        public RespuestaUsuarioWeb ObtenerListaUsuarioWebService(FiltroUsuarioModel filtro)
        {
            // The response starts empty and is filled only on success; an exception yields null
            // rather than this object.
            var respuesta = new RespuestaUsuarioWeb();
            List<UsuarioWebModel> usuariosWeb = new List<UsuarioWebModel>();
            try
            {
                // Loads every web user into memory first; all filtering and paging below run in
                // LINQ to Objects on this list.
                List<tbl_vtn_UsuarioWeb> usuariosList = usuarioWeb.SelectUsuarioWeb();

                //Filtros////////////////////////////////  

                if (usuariosList != null && filtro.Usuario != null)
                {
                    // Case-insensitive prefix match on the user name: filter "ad" keeps "Admin"
                    // and "adriana" but not "Sadmin".
                    usuariosList = usuariosList.Where(x => x.Usuario.ToLower().StartsWith(filtro.Usuario.ToLower())).ToList();
                }
                // Prefix match on ResponsablePago is case-sensitive, and users with no
                // ResponsablePago are dropped whenever this filter is set.
                if (usuariosList != null && filtro.ResponsablePago != null)
                {
                    usuariosList = usuariosList.Where(x => x.ResponsablePago != null && x.ResponsablePago.StartsWith(filtro.ResponsablePago)).ToList();
                }
                if (filtro.IdOficinaVenta != null)
                {
                    // Keeps a user once for each of its offices whose id equals the filter, so a
                    // user with no such office is removed; the zone, seller-group and role filters
                    // below follow the same pattern.
                    usuariosList = usuariosList.SelectMany(usuario => usuario.tbl_vtn_OficinaVentas.Where(x => x.IdOficinaVentas == filtro.IdOficinaVenta).Select(oficina => usuario)).ToList();
                }

                if (filtro.IdZonaVenta != null)
                {
                    usuariosList = usuariosList.SelectMany(usuario => usuario.tbl_vtn_ZonaVentas.Where(x => x.IdZonaVenta == filtro.IdZonaVenta).Select(zona => usuario)).ToList();
                }

                if (filtro.IdGrupoVendedor != null)
                {
                    usuariosList = usuariosList.SelectMany(usuario => usuario.tbl_vtn_GrupoVendedor.Where(x => x.IdGrupoVendedor == filtro.IdGrupoVendedor).Select(grupo => usuario)).ToList();
                }

                // A role filter of 0 means no role filtering, unlike the nullable ids above that
                // use null for that.
                if (filtro.IdRol != 0)
                {
                    usuariosList = usuariosList.SelectMany(usuario => usuario.tbl_vtn_UsuarioWebRol.Where(x => x.IdRole == filtro.IdRol).Select(rol => usuario)).ToList();
                }

                // Stores the count of filtered records before paging, so this value is a record
                // total, not a number of pages.
                respuesta.NumeroPaginas = usuariosList.Count();
                // Newest first by Fecha, then one page: PaginaActual 3 with RegistrosPagina 10
                // skips 20 records and takes up to 10; RegistrosPagina 0 yields an empty page.
                usuariosList = usuariosList.OrderByDescending(m => m.Fecha).Skip((filtro.PaginaActual - 1) * filtro.RegistrosPagina).Take(filtro.RegistrosPagina).ToList();

                // ToList above never returns null, so this branch runs whenever no exception was
                // thrown, including when the page is empty.
                if (usuariosList != null)
                {
                    foreach (tbl_vtn_UsuarioWeb item in usuariosList)
                    {
                        // Fresh model per record; this local shadows the data-access field inside
                        // the loop.
                        UsuarioWebModel usuarioWeb = new UsuarioWebModel();
                        usuarioWeb.Id = item.Id;
                        usuarioWeb.Usuario = item.Usuario;
                        usuarioWeb.Habilitado = item.Habilitado;
                        usuarioWeb.ResponsablePago = item.ResponsablePago;
                        usuarioWeb.UsuarioAccion = item.UsuarioAccion;
                        usuarioWeb.UsuarioMovil = item.UsuarioMovil;
                        usuarioWeb.Fecha = item.Fecha;

                        if (item.tbl_vtn_UsuarioWebRol != null)
                        {
                            // Each assignment overwrites the previous one, so for a user with
                            // several roles Rol ends up as the IdRole of the last link enumerated.
                            foreach (tbl_vtn_UsuarioWebRol itemrol in item.tbl_vtn_UsuarioWebRol)
                            {
                                usuarioWeb.Rol = itemrol.IdRole;
                            }
                        }

                        List<tbl_vtn_OficinaVentas> oficinasList;
                        List<OficinaVentaModel> oficinasModelList = new List<OficinaVentaModel>();
                        // A null collection leaves an empty list on the model, never null; groups
                        // and zones below do the same.
                        if (item.tbl_vtn_OficinaVentas != null)
                        {
                            // Copies the navigation collection into a list before iterating; only
                            // id and name are carried over to each OficinaVentaModel.
                            oficinasList = new List<tbl_vtn_OficinaVentas>(item.tbl_vtn_OficinaVentas);
                            if (oficinasList != null)
                            {
                                foreach (tbl_vtn_OficinaVentas oficina in oficinasList)
                                {
                                    OficinaVentaModel oficinaModel = new OficinaVentaModel();
                                    oficinaModel.IdOficinaVentas = oficina.IdOficinaVentas;
                                    oficinaModel.OficinaVentas = oficina.OficinaVentas;
                                    oficinasModelList.Add(oficinaModel);
                                }
                            }
                        }
                        usuarioWeb.OficinaVentas = oficinasModelList;

                        // Same id-and-name copy for seller groups.
                        List<tbl_vtn_GrupoVendedor> gruposList;
                        List<GrupoVendedorModel> gruposModelList = new List<GrupoVendedorModel>();
                        if (item.tbl_vtn_GrupoVendedor != null)
                        {
                            gruposList = new List<tbl_vtn_GrupoVendedor>(item.tbl_vtn_GrupoVendedor);
                            if (gruposList != null)
                            {
                                foreach (tbl_vtn_GrupoVendedor grupo in gruposList)
                                {
                                    GrupoVendedorModel grupoModel = new GrupoVendedorModel();
                                    grupoModel.IdGrupoVendedor = grupo.IdGrupoVendedor;
                                    grupoModel.GrupoVendedor = grupo.GrupoVendedor;
                                    gruposModelList.Add(grupoModel);
                                }
                            }
                        }

                        usuarioWeb.GrupoVendedor = gruposModelList;

                        // Same id-and-name copy for sales zones.
                        List<tbl_vtn_ZonaVentas> zonasList;
                        List<ZonaVentaModel> zonasModelList = new List<ZonaVentaModel>();
                        if (item.tbl_vtn_ZonaVentas != null)
                        {
                            zonasList = new List<tbl_vtn_ZonaVentas>(item.tbl_vtn_ZonaVentas);
                            if (zonasList != null)
                            {
                                foreach (tbl_vtn_ZonaVentas zona in zonasList)
                                {
                                    ZonaVentaModel zonaModel = new ZonaVentaModel();
                                    zonaModel.IdZonaVenta = zona.IdZonaVenta;
                                    zonaModel.ZonaVenta = zona.ZonaVenta;
                                    zonasModelList.Add(zonaModel);
                                }
                            }
                        }

                        usuarioWeb.ZonaVentas = zonasModelList;

                        // Unlike Rol above, Roles keeps every role, holding only the name read
                        // through each link's tbl_vtn_Rol navigation.
                        List<RolModel> rolesModelList = new List<RolModel>();
                        if (item.tbl_vtn_UsuarioWebRol != null)
                        {
                            foreach (tbl_vtn_UsuarioWebRol rl in item.tbl_vtn_UsuarioWebRol)
                            {
                                RolModel rolModel = new RolModel();
                                rolModel.Nombre = rl.tbl_vtn_Rol.Nombre;
                                rolesModelList.Add(rolModel);
                            }
                        }

                        usuarioWeb.Roles = rolesModelList;

                        usuariosWeb.Add(usuarioWeb);
                    }

                    // With no matches UsuariosWeb is an empty list, while NumeroPaginas still
                    // holds 0.
                    respuesta.UsuariosWeb = usuariosWeb;
                    return respuesta;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex(
                    "Proyecto: SyraTra - Clase: UsuarioWebService - Método: ObtenerListaUsuarioWebService - Error: " +
                    ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            // Reached only after a logged exception.
            return null;
        }
        /// <summary>
        /// Metodo para obtener Usuario Web por id
        /// </summary>
        /// <param name="Id">Id usuario Web</param>
        /// <returns>Usuario Web o null</returns>
        public UsuarioWebModel ObtenerListaUsuarioWebService(int Id)
        {
            try
            {
                tbl_vtn_UsuarioWeb usuario = usuarioWeb.SelectUsuarioWeb(Id);

                if (usuario != null)
                {
                    var usuarioModel = new UsuarioWebModel();
                    // A new AutoMapper configuration is built on every call to copy matching
                    // scalar properties; the related collections it may map are all replaced by
                    // hand-built lists below.
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<tbl_vtn_UsuarioWeb, UsuarioWebModel>();
                    });
                    IMapper iMapper = config.CreateMapper();
                    usuarioModel = iMapper.Map<tbl_vtn_UsuarioWeb, UsuarioWebModel>(usuario);

                    if (usuario.tbl_vtn_UsuarioWebRol != null)
                    {
                        // As in the list method, the last role link enumerated decides Rol.
                        foreach (tbl_vtn_UsuarioWebRol item in usuario.tbl_vtn_UsuarioWebRol)
                        {
                            usuarioModel.Rol = item.IdRole;
                        }
                    }

                    List<tbl_vtn_OrganizacionVentas> organizacionList;
                    List<OrganizacionVentaModel> organizacionModelList = new List<OrganizacionVentaModel>();
                    // The organization list is built inside the check on the office collection, so
                    // organizations are copied only when that office collection is not null.
                    if (usuario.tbl_vtn_OficinaVentas != null)
                    {
                        organizacionList = new List<tbl_vtn_OrganizacionVentas>(usuario.tbl_vtn_OrganizacionVentas);
                        if (organizacionList != null)
                        {
                            foreach (tbl_vtn_OrganizacionVentas organizacion in organizacionList)
                            {
                                OrganizacionVentaModel organizacionVenta = new OrganizacionVentaModel();
                                organizacionVenta.IdOrganizacionVentas = organizacion.IdOrganizacionVentas;
                                organizacionVenta.OrganizacionVentas = organizacion.OrganizacionVentas;
                                organizacionModelList.Add(organizacionVenta);
                            }
                        }
                    }
                    // Set even when empty, so callers always get a list.
                    usuarioModel.OrganizacionVentas = organizacionModelList;

                    List<tbl_vtn_OficinaVentas> oficinasList;
                    List<OficinaVentaModel> oficinasModelList = new List<OficinaVentaModel>();
                    if (usuario.tbl_vtn_OficinaVentas != null)
                    {
                        oficinasList = new List<tbl_vtn_OficinaVentas>(usuario.tbl_vtn_OficinaVentas);
                        if (oficinasList != null)
                        {
                            foreach (tbl_vtn_OficinaVentas oficina in oficinasList)
                            {
                                OficinaVentaModel oficinaModel = new OficinaVentaModel();
                                oficinaModel.IdOficinaVentas = oficina.IdOficinaVentas;
                                oficinaModel.OficinaVentas = oficina.OficinaVentas;
                                oficinasModelList.Add(oficinaModel);
                            }
                        }
                    }
                    // Offices, groups and zones below mirror the list method, copying id and name
                    // only.
                    usuarioModel.OficinaVentas = oficinasModelList;

                    List<tbl_vtn_GrupoVendedor> gruposList;
                    List<GrupoVendedorModel> gruposModelList = new List<GrupoVendedorModel>();
                    if (usuario.tbl_vtn_GrupoVendedor != null)
                    {
                        gruposList = new List<tbl_vtn_GrupoVendedor>(usuario.tbl_vtn_GrupoVendedor);
                        if (gruposList != null)
                        {
                            foreach (tbl_vtn_GrupoVendedor grupo in gruposList)
                            {
                                GrupoVendedorModel grupoModel = new GrupoVendedorModel();
                                grupoModel.IdGrupoVendedor = grupo.IdGrupoVendedor;
                                grupoModel.GrupoVendedor = grupo.GrupoVendedor;
                                gruposModelList.Add(grupoModel);
                            }
                        }
                    }

                    usuarioModel.GrupoVendedor = gruposModelList;

                    List<tbl_vtn_ZonaVentas> zonaList;
                    List<ZonaVentaModel> zonaModelList = new List<ZonaVentaModel>();
                    if (usuario.tbl_vtn_ZonaVentas != null)
                    {
                        zonaList = new List<tbl_vtn_ZonaVentas>(usuario.tbl_vtn_ZonaVentas);
                        if (zonaList != null)
                        {
                            foreach (tbl_vtn_ZonaVentas zona in zonaList)
                            {
                                ZonaVentaModel zonaModel = new ZonaVentaModel();
                                zonaModel.IdZonaVenta = zona.IdZonaVenta;
                                zonaModel.ZonaVenta = zona.ZonaVenta;
                                zonaModelList.Add(zonaModel);
                            }
                        }
                    }

                    // Zones are the last collection filled before the finished model is returned.
                    usuarioModel.ZonaVentas = zonaModelList;

                    return usuarioModel;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex(
                    "Proyecto: SyraTra - Clase: UsuarioWebService - Método: ObtenerListaUsuarioWebService - Error: " +
                    ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            // Null here means either no user with that id or a logged exception.
            return null;
        }
        /// <summary>
        /// Metodo para mapear modelo de usuario a la entidad
        /// </summary>
        /// <param name="usuarioWebModel">usuario modelo</param>
        /// <returns>Usuario entidad</returns>
        private tbl_vtn_UsuarioWeb MapData(UsuarioWebModel usuarioWebModel)
        {
            tbl_vtn_UsuarioWeb usuarioWebBD = new tbl_vtn_UsuarioWeb();
            // Scalar fields come straight from AutoMapper; the four link collections are then
            // overwritten with entities built from the string lists.
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<UsuarioWebModel, tbl_vtn_UsuarioWeb>();
            });

            IMapper iMapper = config.CreateMapper();
            usuarioWebBD = iMapper.Map<UsuarioWebModel, tbl_vtn_UsuarioWeb>(usuarioWebModel);

            ICollection<tbl_vtn_OficinaVentas> listofi = new List<tbl_vtn_OficinaVentas>();
            // Iterating a null OficinaVentasString throws, which the calling method's catch turns
            // into a logged false; the other three string lists behave the same.
            foreach (string ofi in usuarioWebModel.OficinaVentasString)
            {
                tbl_vtn_OficinaVentas tblofi = new tbl_vtn_OficinaVentas();
                // One lookup per code, so N office codes mean N service calls on each insert or
                // update.
                OficinaVentaModel oficina = oficinaVentaService.ObtenerListaOficinaVentaService(ofi);
                if (oficina != null)
                {
                    // Maps the looked-up model into a new entity object rather than reusing one
                    // loaded by the lookup.
                    var configofi = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<OficinaVentaModel, tbl_vtn_OficinaVentas>();
                    });

                    IMapper iMapperofi = configofi.CreateMapper();
                    tblofi = iMapperofi.Map<OficinaVentaModel, tbl_vtn_OficinaVentas>(oficina);
                    listofi.Add(tblofi);
                }
            }
            usuarioWebBD.tbl_vtn_OficinaVentas = listofi;

            List<tbl_vtn_GrupoVendedor> listgru = new List<tbl_vtn_GrupoVendedor>();
            // Seller groups follow the same lookup-then-map steps as offices.
            foreach (string gru in usuarioWebModel.GrupoVendedorString)
            {
                tbl_vtn_GrupoVendedor tblgru = new tbl_vtn_GrupoVendedor();
                GrupoVendedorModel grupo = grupoVendedorService.ObtenerListaGrupoVendedorService(gru);
                if (grupo != null)
                {
                    var configgru = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<GrupoVendedorModel, tbl_vtn_GrupoVendedor>();
                    });

                    IMapper iMappergru = configgru.CreateMapper();
                    tblgru = iMappergru.Map<GrupoVendedorModel, tbl_vtn_GrupoVendedor>(grupo);
                    listgru.Add(tblgru);
                }
            }
            usuarioWebBD.tbl_vtn_GrupoVendedor = listgru;

            List<tbl_vtn_ZonaVentas> listzon = new List<tbl_vtn_ZonaVentas>();
            // Sales zones follow the same pattern, via ObtenerListZonaVentaService.
            foreach (string zon in usuarioWebModel.ZonaVentasString)
            {
                tbl_vtn_ZonaVentas tblzon = new tbl_vtn_ZonaVentas();
                ZonaVentaModel zona = zonaVentaService.ObtenerListZonaVentaService(zon);
                if (zona != null)
                {
                    var configzon = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ZonaVentaModel, tbl_vtn_ZonaVentas>();
                    });

                    IMapper iMapperzon = configzon.CreateMapper();
                    tblzon = iMapperzon.Map<ZonaVentaModel, tbl_vtn_ZonaVentas>(zona);
                    listzon.Add(tblzon);
                }
            }
            usuarioWebBD.tbl_vtn_ZonaVentas = listzon;

            List<tbl_vtn_OrganizacionVentas> listorg = new List<tbl_vtn_OrganizacionVentas>();
            // Sales organizations complete the set; all four collections are always assigned,
            // possibly as empty lists.
            foreach (string org in usuarioWebModel.OrganizacionVentasString)
            {
                tbl_vtn_OrganizacionVentas tblorg = new tbl_vtn_OrganizacionVentas();
                OrganizacionVentaModel organizacion = organizacionVentaService.ObtenerListaOrganizacionVentaService(org);
                if (organizacion != null)
                {
                    var configorg = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<OrganizacionVentaModel, tbl_vtn_OrganizacionVentas>();
                    });

                    IMapper iMapperorg = configorg.CreateMapper();
                    tblorg = iMapperorg.Map<OrganizacionVentaModel, tbl_vtn_OrganizacionVentas>(organizacion);
                    listorg.Add(tblorg);
                }
            }
            usuarioWebBD.tbl_vtn_OrganizacionVentas = listorg;

            // Stamps the current time; InsertUsuarioWebService sets it again afterwards.
            usuarioWebBD.Fecha = DateTime.Now;

            return usuarioWebBD;
        }


        /// <summary>
        /// Metodo para obtner Id y Rol de un usuario segun un usuario 
        /// </summary>
        /// <param name="usuario">uauirio a buscar</param>
        /// <returns>Usuario Web del modelo</returns>
        public UsuarioWebModel UsuarioWebuser(string usuario)
        {
            UsuarioWebModel usuarioM = new UsuarioWebModel();
            if (!string.IsNullOrEmpty(usuario))
            {
                tbl_vtn_UsuarioWeb usuarioW = usuarioWeb.SelectUsuarioWebUser(usuario);
                if (usuarioW != null)
                {
                    usuarioM.Id = usuarioW.Id;
                    usuarioM.Usuario = usuarioW.Usuario;
                    // Takes the first role link's IdRole, or 0 when the user has no role links,
                    // since FirstOrDefault on an int sequence yields 0.
                    usuarioM.Rol = usuarioW.tbl_vtn_UsuarioWebRol.Select(m => m.IdRole).FirstOrDefault();
                    return usuarioM;
                }
            }
            return null;
        }
    }
}
