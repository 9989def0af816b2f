/*
 * Manages mobile users by moving data between the data-layer object in usuarioMovil and the
 * UsuarioMovilModel shape: it lists them (paged and filtered, or whole), looks one up, checks for
 * existing values, inserts, updates, deletes and changes their state. Insert and update both go
 * through MapData, which builds the tbl_vtn_UsuarioMovil entity, stamps it and reloads its
 * organization, office, group and zone rows by id. Insert and update then store the password as an
 * MD5 hex string and write a paired web user through UsuarioWebService, filled in the shared
 * usuarioWebModel field. Most public methods catch every exception, pass a message to
 * log.InsertRalroVex, and report failure to callers only as null or false.
 */
using AutoMapper;
using SyraTra.BLL.Util;
using SyraTra.Model;
using SyraTra.Model.Filtros;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SyraTra.BLL
{
    /// <summary>
    /// One instance owns its own data-layer object and helper services, all created with the
    /// instance, so nothing is shared between two instances of this class.
    /// </summary>
    public class UsuarioMovilService
    {
        /// <summary>
        /// Every read and write of mobile users in this class goes through this object; the
        /// overload of SelectUsuarioMovil is chosen by the arguments passed (none, one id string,
        /// or five check values).
        /// </summary>
        private MeldeVio.BLL.UsuarioMovil usuarioMovil = new MeldeVio.BLL.UsuarioMovil();
        /// <summary>
        /// Receives the composed error text from each catch block below; the text names the
        /// project, class, method, exception message and inner exception.
        /// </summary>
        private RalroVex log = new RalroVex();
        /// <summary>
        /// These four services are used only inside MapData, to reload each related row by its id
        /// before it is attached to the entity.
        /// </summary>
        private OrganizacionVentaService organizacionVentaService = new OrganizacionVentaService();
        private OficinaVentaService oficinaVentaService = new OficinaVentaService();
        private GrupoVendedorService grupoVendedorService = new GrupoVendedorService();
        private ZonaVentaService zonaVentaService = new ZonaVentaService();

        /// <summary>
        /// Creates and updates the web user that goes with each mobile user, after the mobile write
        /// has succeeded.
        /// </summary>
        private UsuarioWebService usuarioWebService = new UsuarioWebService();
        /// <summary>
        /// A single model reused by every insert and update on this instance, so any property one
        /// call sets and the next does not set keeps its earlier value.
        /// </summary>
        private UsuarioWebModel usuarioWebModel = new UsuarioWebModel();
        private RolService rolService = new RolService();
        private RolMovilService rolMovilService = new RolMovilService();
        /// <summary>
        /// Used only by the insert, to send a message keyed by the new user's CedulaUsuario when
        /// the data layer reports a matching assignment.
        /// </summary>
        EnviarEmail enviarEmail = new EnviarEmail();
        /// <summary>
        /// Builds one page of mobile users: loads all of them, narrows the list with each filter
        /// that is set, counts the result, sorts newest first by Fecha and cuts out the requested
        /// page before converting each entity to a model.
        /// </summary>
        public RespuestaUsuarioMovil ObtenerListaUsuarioMovilService(FiltroUsuarioMovilModel filtro)
        {
            RespuestaUsuarioMovil respuesta = new RespuestaUsuarioMovil();
            List<UsuarioMovilModel> listaUsuarioMovilModel = new List<UsuarioMovilModel>();

            try
            {
                // The whole table is loaded into memory and all filtering and paging below runs as
                // LINQ to Objects on this list.
                List<tbl_vtn_UsuarioMovil> lUsuariosMovil = usuarioMovil.SelectUsuarioMovil();

                if (lUsuariosMovil != null)
                {
                    // Username filter is a case-insensitive prefix match, because both sides are
                    // lowered first: a filter of "ana" keeps "Ana.Perez" and "ANAX" but not
                    // "Mariana".
                    if (filtro.Usuario != null)
                    {
                        lUsuariosMovil = lUsuariosMovil.Where(x => x.Usuario.ToLower().StartsWith(filtro.Usuario.ToLower())).ToList();
                    }

                    // A RolMovil of 0 means no role filter; any other value keeps only users with
                    // that exact IdRolMovil.
                    if (filtro.RolMovil != 0)
                    {
                        lUsuariosMovil = lUsuariosMovil.Where(x => x.IdRolMovil == filtro.RolMovil).ToList();
                    }

                    if (filtro.OficinaVenta != null)
                    {
                        // SelectMany with a result selector that returns the user keeps each user
                        // once for every related office whose id equals the filter, so a user with
                        // no matching office disappears from the list.
                        lUsuariosMovil = lUsuariosMovil.SelectMany(usuario => usuario.tbl_vtn_OficinaVentas.Where(x => x.IdOficinaVentas == filtro.OficinaVenta),
                                                             (usuario, oficina) => usuario).ToList();

                    }

                    // Zone and group filters work the same way as the office filter, each applied
                    // to the list already narrowed by the earlier filters.
                    if (filtro.ZonaVenta != null)
                    {
                        lUsuariosMovil = lUsuariosMovil.SelectMany(usuario => usuario.tbl_vtn_ZonaVentas.Where(x => x.IdZonaVenta == filtro.ZonaVenta),
                                                             (usuario, zona) => usuario).ToList();
                    }

                    if (filtro.GrupoVendedor != null)
                    {
                        lUsuariosMovil = lUsuariosMovil.SelectMany(usuario => usuario.tbl_vtn_GrupoVendedor.Where(x => x.IdGrupoVendedor == filtro.GrupoVendedor),
                                                            (usuario, grupo) => usuario).ToList();
                    }
                }

                // NumeroPaginas receives the count of filtered users taken before paging, not a
                // page count.
                respuesta.NumeroPaginas = lUsuariosMovil.Count();
                // Paging is 1-based: with PaginaActual 3 and RegistrosPagina 10, Skip(20).Take(10)
                // returns the 21st to 30th users in newest-first order; a page of 1 skips nothing.
                lUsuariosMovil = lUsuariosMovil.OrderByDescending(m => m.Fecha).Skip((filtro.PaginaActual-1) * filtro.RegistrosPagina).Take(filtro.RegistrosPagina).ToList();
                if (lUsuariosMovil != null)
                {
                    foreach (tbl_vtn_UsuarioMovil usuario in lUsuariosMovil)
                    {

                        // Each scalar field is copied by hand; organizations are not copied in
                        // this method, only offices, groups and zones.
                        UsuarioMovilModel usuarioMov = new UsuarioMovilModel();
                        usuarioMov.CedulaUsuario = usuario.CedulaUsuario;
                        usuarioMov.PrimerNombre = usuario.PrimerNombre;
                        usuarioMov.SegundoNombre = usuario.SegundoNombre;
                        usuarioMov.PrimerApellido = usuario.PrimerApellido;
                        usuarioMov.SegundoApellido = usuario.SegundoApellido;
                        usuarioMov.Usuario = usuario.Usuario;
                        usuarioMov.Clave = usuario.Clave;
                        usuarioMov.Habilitado = usuario.Habilitado;
                        usuarioMov.Impresion = usuario.Impresion;
                        usuarioMov.IdCentroDistribucion = usuario.IdCentroDistribucion;
                        usuarioMov.CentroDistribucion = usuario.CentroDistribucion;
                        usuarioMov.IdAlmacen = usuario.IdAlmacen;
                        usuarioMov.Almacen = usuario.Almacen;
                        usuarioMov.ResponsablePago = usuario.ResponsablePago;
                        usuarioMov.IdRolMovil = usuario.IdRolMovil;
                        usuarioMov.NumeroCelular = usuario.NumeroCelular;
                        usuarioMov.Consecutivo = usuario.Consecutivo;
                        usuarioMov.UsuarioAccion = usuario.UsuarioAccion;
                        usuarioMov.IdRolWeb = usuario.IdRolWeb;
                        usuarioMov.Fecha = usuario.Fecha;
                        usuarioMov.CambioClave = usuario.CambioClave;
                        usuarioMov.IMEI = usuario.IMEI;

                        // Each related collection becomes a list of id and name pairs; a null
                        // collection gives an empty list rather than null.
                        List<OficinaVentaModel> lOficinaVentaModel = new List<OficinaVentaModel>();
                        if (usuario.tbl_vtn_OficinaVentas != null)
                        {
                            foreach (tbl_vtn_OficinaVentas oficinaVentaEntidad in usuario.tbl_vtn_OficinaVentas)
                            {
                                OficinaVentaModel oficinaVentaModel = new OficinaVentaModel();
                                oficinaVentaModel.IdOficinaVentas = oficinaVentaEntidad.IdOficinaVentas;
                                oficinaVentaModel.OficinaVentas = oficinaVentaEntidad.OficinaVentas;
                                lOficinaVentaModel.Add(oficinaVentaModel);
                            }
                        }
                        usuarioMov.OficinaVentas = lOficinaVentaModel;


                        List<GrupoVendedorModel> lGrupoVendedorModel = new List<GrupoVendedorModel>();
                        if (usuario.tbl_vtn_GrupoVendedor != null)
                        {
                            foreach (tbl_vtn_GrupoVendedor grupoVendedorEntidad in usuario.tbl_vtn_GrupoVendedor)
                            {
                                GrupoVendedorModel grupoVendedorModel = new GrupoVendedorModel();
                                grupoVendedorModel.IdGrupoVendedor = grupoVendedorEntidad.IdGrupoVendedor;
                                grupoVendedorModel.GrupoVendedor = grupoVendedorEntidad.GrupoVendedor;
                                lGrupoVendedorModel.Add(grupoVendedorModel);
                            }
                        }
                        usuarioMov.GrupoVendedor = lGrupoVendedorModel;

                        List<ZonaVentaModel> lZonaVentaModel = new List<ZonaVentaModel>();
                        if (usuario.tbl_vtn_ZonaVentas != null)
                        {
                            foreach (tbl_vtn_ZonaVentas zonaVentaEntidad in usuario.tbl_vtn_ZonaVentas)
                            {
                                ZonaVentaModel zonaVentaModel = new ZonaVentaModel();
                                zonaVentaModel.IdZonaVenta = zonaVentaEntidad.IdZonaVenta;
                                zonaVentaModel.ZonaVenta = zonaVentaEntidad.ZonaVenta;
                                lZonaVentaModel.Add(zonaVentaModel);
                            }
                        }
                        usuarioMov.ZonaVentas = lZonaVentaModel;

                        listaUsuarioMovilModel.Add(usuarioMov);

                    }

                    // The response carries both the page of models and the count set above.
                    respuesta.UsuariosMovil = listaUsuarioMovilModel;
                    return respuesta;
                }

                
                



            }
            catch (Exception ex)
            {
                // Any exception in loading, filtering or mapping ends up here and the method then
                // returns null instead of a partial response.
                log.InsertRalroVex("Proyecto: SyraTra" +
                    " - " + "Clase: " + "UsuarioMovilService" +
                    " - " + "Método: " + "ObtenerListaUsuarioMovilService" +
                    " - " + "Error: " + ex.Message +
                    " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            // Also reached when nothing returned earlier, so callers must treat null as failure.
            return null;

        }

        /// <summary>
        /// Passes the user's cedula, IMEI, phone number, username and Operacion to the data layer
        /// and returns its answer unchanged; a null model or a thrown exception both give false.
        /// </summary>
        public bool VerificarUsuarioMovilService(UsuarioMovilModel usuarioMovilModel)
        {
            try
            {
                if (usuarioMovilModel != null)
                {
                    return usuarioMovil.SelectUsuarioMovil(usuarioMovilModel.CedulaUsuario,
                                                           usuarioMovilModel.IMEI,
                                                           usuarioMovilModel.NumeroCelular,
                                                           usuarioMovilModel.Usuario,
                                                           usuarioMovilModel.Operacion);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" +
                    " - " + "Clase: " + "UsuarioMovilService" +
                    " - " + "Método: " + "VerificarUsuarioMovilService" +
                    " " + "Parametro: " + "UsuarioMovilModel usuarioMovilModel " +
                    " - " + "Error: " + ex.Message +
                    " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

        /// <summary>
        /// Loads one mobile user by the id string and returns its model with related organizations,
        /// offices, groups and zones; an empty id, an id not found or an exception all give null.
        /// </summary>
        public UsuarioMovilModel ObtenerListaUsuarioMovilService(string IdUsuarioMovil)
        {
            UsuarioMovilModel usuario = new UsuarioMovilModel();

            try
            {
                // The model created above is discarded on every path that does not reach the
                // return inside this block, since those paths end in return null.
                if (!string.IsNullOrEmpty(IdUsuarioMovil))
                {
                    tbl_vtn_UsuarioMovil usuarioEntidad = usuarioMovil.SelectUsuarioMovil(IdUsuarioMovil);
                    if (usuarioEntidad != null)
                    {
                        // A new AutoMapper configuration is built on each call and maps the
                        // entity's matching properties onto the model.
                        usuario = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<tbl_vtn_UsuarioMovil, UsuarioMovilModel>();
                        }).CreateMapper().Map<tbl_vtn_UsuarioMovil, UsuarioMovilModel>(usuarioEntidad);

                        // CambioClave is nullable on the entity; a missing value is reported as
                        // false.
                        usuario.CambioClave = usuarioEntidad.CambioClave.HasValue ? usuarioEntidad.CambioClave.Value : false;

                        // Each related collection replaces the model's list only when the entity's
                        // collection is not null.
                        if (usuarioEntidad.tbl_vtn_OrganizacionVentas != null)
                        {
                            List<OrganizacionVentaModel> lOrganizacionVentaModel = new List<OrganizacionVentaModel>();
                            foreach (tbl_vtn_OrganizacionVentas organizacionEntidad in usuarioEntidad.tbl_vtn_OrganizacionVentas)
                            {
                                OrganizacionVentaModel organizacion = new OrganizacionVentaModel();
                                organizacion.IdOrganizacionVentas = organizacionEntidad.IdOrganizacionVentas;
                                organizacion.OrganizacionVentas = organizacionEntidad.OrganizacionVentas;
                                lOrganizacionVentaModel.Add(organizacion);
                            }
                            usuario.OrganizacionVentas = lOrganizacionVentaModel;
                        }

                        if (usuarioEntidad.tbl_vtn_OficinaVentas != null)
                        {
                            List<OficinaVentaModel> lOficinaVentaModel = new List<OficinaVentaModel>();
                            foreach (tbl_vtn_OficinaVentas oficinaVentaEntidad in usuarioEntidad.tbl_vtn_OficinaVentas)
                            {
                                OficinaVentaModel oficinaVentaModel = new OficinaVentaModel();
                                oficinaVentaModel.IdOficinaVentas = oficinaVentaEntidad.IdOficinaVentas;
                                oficinaVentaModel.OficinaVentas = oficinaVentaEntidad.OficinaVentas;
                                lOficinaVentaModel.Add(oficinaVentaModel);
                            }
                            usuario.OficinaVentas = lOficinaVentaModel;
                        }

                        if (usuarioEntidad.tbl_vtn_GrupoVendedor != null)
                        {
                            List<GrupoVendedorModel> lGrupoVendedorModel = new List<GrupoVendedorModel>();
                            foreach (tbl_vtn_GrupoVendedor grupoVendedorEntidad in usuarioEntidad.tbl_vtn_GrupoVendedor)
                            {
                                GrupoVendedorModel grupoVendedorModel = new GrupoVendedorModel();
                                grupoVendedorModel.IdGrupoVendedor = grupoVendedorEntidad.IdGrupoVendedor;
                                grupoVendedorModel.GrupoVendedor = grupoVendedorEntidad.GrupoVendedor;
                                lGrupoVendedorModel.Add(grupoVendedorModel);
                            }
                            usuario.GrupoVendedor = lGrupoVendedorModel;
                        }

                        if (usuarioEntidad.tbl_vtn_ZonaVentas != null)
                        {
                            List<ZonaVentaModel> lZonaVentaModel = new List<ZonaVentaModel>();
                            foreach (tbl_vtn_ZonaVentas zonaVentaEntidad in usuarioEntidad.tbl_vtn_ZonaVentas)
                            {
                                ZonaVentaModel zonaVentaModel = new ZonaVentaModel();
                                zonaVentaModel.IdZonaVenta = zonaVentaEntidad.IdZonaVenta;
                                zonaVentaModel.ZonaVenta = zonaVentaEntidad.ZonaVenta;
                                lZonaVentaModel.Add(zonaVentaModel);
                            }
                            usuario.ZonaVentas = lZonaVentaModel;
                        }

                        // Only a found entity reaches this return; all other paths fall through to
                        // null.
                        return usuario;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" +
                    " - " + "Clase: " + "UsuarioMovilService" +
                    " - " + "Método: " + "ObtenerListaUsuarioMovilService" +
                    " " + "Parametro: " + "IdUsuarioMovil " +
                    " - " + "Error: " + ex.Message +
                    " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;

        }

        /// <summary>
        /// Creates a mobile user and then its web user: maps and stamps the entity, hashes the
        /// password, may send a message, fills the shared web model with the same user and id
        /// lists, and returns true only when both inserts report success.
        /// </summary>
        public bool InsertarUsuarioMovilService(UsuarioMovilModel usuarioMovilModel)
        {
            string IDOrganizacionmovil = string.Empty;
            string IdOficinamovil = string.Empty;
            string IdGrupomovil = string.Empty;
            string IdZonamovil = string.Empty;
            try
            {
                if (usuarioMovilModel != null)
                {
                    tbl_vtn_UsuarioMovil usuarioMov = new tbl_vtn_UsuarioMovil();
                    usuarioMov.CambioClave = false;

                    // MapData returns a new entity, so the CambioClave set on the entity just
                    // above does not carry over to the object that is inserted.
                    usuarioMov = MapData(usuarioMovilModel);
                    // A new user starts with its IMEI marked active and the IMEI start time set to
                    // now.
                    usuarioMov.IMEIActivo = true;
                    usuarioMov.FechaIMEIIncio = DateTime.Now;

                    // Each of the four lists must hold at least one entry; an empty or null list
                    // throws here and the method returns false from the catch block before
                    // anything is written.
                    IDOrganizacionmovil = usuarioMovilModel.OrganizacionVentas[0].IdOrganizacionVentas;
                    IdOficinamovil = usuarioMovilModel.OficinaVentas[0].IdOficinaVentas;
                    IdGrupomovil = usuarioMovilModel.GrupoVendedor[0].IdGrupoVendedor;
                    IdZonamovil = usuarioMovilModel.ZonaVentas[0].IdZonaVenta;

                    // The plain Clave from the model is replaced by its MD5 hex string before the
                    // entity is written, so the plain value is never stored through this path.
                    using (MD5 md5Hash = MD5.Create())
                    {
                        string hash = GetMd5Hash(md5Hash, usuarioMovilModel.Clave);
                        usuarioMov.Clave = hash;
                    }
                    // The first organization, office, group and zone ids are passed to the data
                    // layer; when it answers true the message is sent before the insert, and it is
                    // still sent if the inserts that follow fail.
                    if (usuarioMovil.SelectUsuarioMovilParecido(IDOrganizacionmovil, IdOficinamovil, IdGrupomovil, IdZonamovil))
                    {
                        enviarEmail.enviarEmail(usuarioMovilModel.CedulaUsuario);

                    }
                    // The web user is built from the mobile model and marked as a mobile user;
                    // fields not set here keep whatever the shared model held from an earlier
                    // call.
                    usuarioWebModel.Fecha = DateTime.Now;
                    usuarioWebModel.Habilitado = usuarioMovilModel.Habilitado;
                    usuarioWebModel.ResponsablePago = usuarioMovilModel.ResponsablePago;
                    usuarioWebModel.Usuario = usuarioMovilModel.Usuario;
                    // IdRolWeb is nullable; a null value throws InvalidOperationException here,
                    // which ends the call with false.
                    usuarioWebModel.Rol = usuarioMovilModel.IdRolWeb.Value;
                    usuarioWebModel.UsuarioAccion = usuarioMovilModel.UsuarioAccion;
                    usuarioWebModel.UsuarioMovil = true;

                    
                    // The web model takes only the id strings of each related list, in the same
                    // order as the mobile model.
                    List<string> organizacionmovil = new List<string>();
                    foreach (OrganizacionVentaModel oModel in usuarioMovilModel.OrganizacionVentas)
                    {
                        organizacionmovil.Add(oModel.IdOrganizacionVentas);
                    }
                    usuarioWebModel.OrganizacionVentasString = organizacionmovil;


                    
                    List<string> oficinamovil = new List<string>();
                    foreach (OficinaVentaModel oModel in usuarioMovilModel.OficinaVentas)
                    {
                        oficinamovil.Add(oModel.IdOficinaVentas);
                    }
                    usuarioWebModel.OficinaVentasString = oficinamovil;

                    
                    List<string> grupomovil = new List<string>();
                    foreach (GrupoVendedorModel gModel in usuarioMovilModel.GrupoVendedor)
                    {
                        grupomovil.Add(gModel.IdGrupoVendedor);
                    }
                    usuarioWebModel.GrupoVendedorString = grupomovil;

                    List<string> zonamovil = new List<string>();
                    foreach (ZonaVentaModel zModel in usuarioMovilModel.ZonaVentas)
                    {
                        zonamovil.Add(zModel.IdZonaVenta);
                    }
                    usuarioWebModel.ZonaVentasString = zonamovil;

                    // The mobile insert runs first and the web insert only when it succeeds; if
                    // the web insert returns false the method returns false and does not undo the
                    // mobile insert.
                    if (usuarioMovil.InsertUsuarioMovil(usuarioMov))
                    {
                        if (usuarioWebService.InsertUsuarioWebService(usuarioWebModel)) { return true; }
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" +
                    " - " + "Clase: " + "UsuarioMovilService" +
                    " - " + "Método: " + "InsertarUsuarioMovilService" +
                    " - " + "Error: " + ex.Message +
                    " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }
        /// <summary>
        /// Hashes the UTF-8 bytes of input with the given MD5 instance and returns the 16-byte
        /// digest as 32 lowercase hex characters; a null input throws from GetBytes.
        /// </summary>
        private static string GetMd5Hash(MD5 md5Hash, string input)
        {
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // The x2 format writes each byte as two lowercase hex digits with a leading zero,
                // so byte 10 becomes 0a and the result length is always twice the digest length.
                builder.Append(data[i].ToString("x2"));
            }
            return builder.ToString();
        }
        /// <summary>
        /// Maps the model to an entity and hands it to the data layer for deletion; returns false
        /// for a null model, a failed delete or an exception.
        /// </summary>
        public bool DeleteUsuarioMovilService(UsuarioMovilModel usuarioMovilModel)
        {
            try
            {
                if (usuarioMovilModel != null)
                {
                    // Only the matching properties copied by this fresh mapping reach the delete
                    // call; no lookup of the stored row is made here.
                    tbl_vtn_UsuarioMovil usuario = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<UsuarioMovilModel, tbl_vtn_UsuarioMovil>();
                    }).CreateMapper().Map<UsuarioMovilModel, tbl_vtn_UsuarioMovil>(usuarioMovilModel);


                    if (usuarioMovil.DeleteUsuarioMovil(usuario))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" +
                    " - " + "Clase: " + "UsuarioMovilService" +
                    " - " + "Método: " + "DeleteUsuarioMovil" +
                    " - " + "Error: " + ex.Message +
                    " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

        /// <summary>
        /// Updates a mobile user and its web user: rebuilds the entity through MapData, decides
        /// whether the password must be hashed, stamps the IMEI end time when needed, finds the web
        /// user by the stored username, and returns true only when both updates succeed.
        /// </summary>
        public bool UpdateUsuarioMovilService(UsuarioMovilModel usuarioMovilModel)
        {
            try
            {
                if (usuarioMovilModel != null)
                {
                    tbl_vtn_UsuarioMovil usuario = new tbl_vtn_UsuarioMovil();
                    usuario = MapData(usuarioMovilModel);
                    
                    // Loads the stored row by CedulaUsuario to compare passwords; if no row is
                    // found this throws and the method returns false.
                    string claveGuardada = usuarioMovil.SelectUsuarioMovil(usuarioMovilModel.CedulaUsuario).Clave;
                    // A Clave different from the stored one is treated as a new plain password and
                    // hashed; for example a stored hash sent back unchanged is equal and is not
                    // hashed a second time.
                    if (usuario.Clave != claveGuardada)
                    {
                        using (MD5 md5Hash = MD5.Create())
                        {
                            string hash = GetMd5Hash(md5Hash, usuario.Clave);
                            usuario.Clave = hash;
                        }
                    }
                    else
                    {
                        // When the password is unchanged the entity carries null for Clave and the
                        // data layer's UpdateMovilUsuario receives that null.
                        usuario.Clave = null;
                    }

                    // Only an explicit false for IMEIActivo sets the IMEI end time to now; true
                    // leaves FechaIMEIFin as mapped.
                    if (usuario.IMEIActivo == false)
                    {
                        usuario.FechaIMEIFin = DateTime.Now;
                    }
                    
                    // The web user is found by the username currently stored for this cedula, not
                    // the incoming one, so a rename still updates the same web user; the mobile
                    // row is read a second time here.
                    usuarioWebModel.Id = usuarioWebService.UsuarioWebuser(usuarioMovil.SelectUsuarioMovil(usuarioMovilModel.CedulaUsuario).Usuario).Id;
                    usuarioWebModel.Usuario = usuarioMovilModel.Usuario;
                    usuarioWebModel.UsuarioAccion = usuarioMovilModel.UsuarioAccion;
                    usuarioWebModel.Rol = usuarioMovilModel.IdRolWeb.Value;
                    // Unlike the insert, the update also passes the full organization model list
                    // to the web model as well as the id strings.
                    usuarioWebModel.OrganizacionVentas = usuarioMovilModel.OrganizacionVentas;
                    
                    // A null related list in the model throws in one of these loops and the method
                    // returns false before any update is sent.
                    List<string> organizacionmovil = new List<string>();
                    foreach (OrganizacionVentaModel oModel in usuarioMovilModel.OrganizacionVentas)
                    {
                        organizacionmovil.Add(oModel.IdOrganizacionVentas);
                    }
                    usuarioWebModel.OrganizacionVentasString = organizacionmovil;
                    
                    List<string> oficinamovil = new List<string>();
                    foreach (OficinaVentaModel oModel in usuarioMovilModel.OficinaVentas)
                    {
                        oficinamovil.Add(oModel.IdOficinaVentas);
                    }
                    usuarioWebModel.OficinaVentasString = oficinamovil;

                    
                    List<string> grupomovil = new List<string>();
                    foreach (GrupoVendedorModel gModel in usuarioMovilModel.GrupoVendedor)
                    {
                        grupomovil.Add(gModel.IdGrupoVendedor);
                    }
                    usuarioWebModel.GrupoVendedorString = grupomovil;

                    List<string> zonamovil = new List<string>();
                    foreach (ZonaVentaModel zModel in usuarioMovilModel.ZonaVentas)
                    {
                        zonamovil.Add(zModel.IdZonaVenta);
                    }
                    usuarioWebModel.ZonaVentasString = zonamovil;
                    
                    // The mobile update runs first and the web update only after it succeeds; a
                    // failed web update returns false without undoing the mobile update.
                    if (usuarioMovil.UpdateMovilUsuario(usuario))
                    {
                        if (usuarioWebService.UpdateUsuarioWebService(usuarioWebModel))
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" +
                    " - " + "Clase: " + "UsuarioMovilService" +
                    " - " + "Método: " + "UpdateUsuarioMovil" +
                    " - " + "Error: " + ex.Message +
                    " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

        /// <summary>
        /// Changes only four state values of a user, identified by CedulaUsuario, without touching
        /// the rest of the record or the web user.
        /// </summary>
        public bool UpdateUsuarioEstadoService(UsuarioMovilModel usuarioMovilModel)
        {

            MeldeVio.Model.EstadousuarioMovilDB EstadoUsuarioMovil = new MeldeVio.Model.EstadousuarioMovilDB();
            try
            {
                if (usuarioMovilModel != null)
                {

                    


                    // Only the cedula, Habilitado, Impresion and CambioClave values are copied
                    // into the state object sent to the data layer.
                    EstadoUsuarioMovil.CedulaUsuario = usuarioMovilModel.CedulaUsuario;
                    EstadoUsuarioMovil.Habilitado = usuarioMovilModel.Habilitado;
                    EstadoUsuarioMovil.Impresion = usuarioMovilModel.Impresion;
                    EstadoUsuarioMovil.CambioClave = usuarioMovilModel.CambioClave;

                    // The data layer's answer is returned as is; a null model or an exception
                    // gives false.
                    if (usuarioMovil.ActualizarEstado(EstadoUsuarioMovil))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" +
                    " - " + "Clase: " + "UsuarioMovilService" +
                    " - " + "Método: " + "UpdateUsuarioEstadoService" +
                    " - " + "Error: " + ex.Message +
                    " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

        /// <summary>
        /// Builds a new entity from the model for insert and update: copies matching properties,
        /// overwrites Fecha and Consecutivo, fills the warehouse and distribution center names from
        /// their ids, and replaces each related collection with rows reloaded by id.
        /// </summary>
        private tbl_vtn_UsuarioMovil MapData(UsuarioMovilModel usuarioMovilModel)
        {
            // Any value the model had for Fecha or Consecutivo is overwritten right after this
            // mapping.
            tbl_vtn_UsuarioMovil usuario = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<UsuarioMovilModel, tbl_vtn_UsuarioMovil>();
            }).CreateMapper().Map<UsuarioMovilModel, tbl_vtn_UsuarioMovil>(usuarioMovilModel);

            //Datos automaticos
            usuario.Fecha = DateTime.Now;
            // Fecha is always set to the current time and Consecutivo to 0 for every entity this
            // method builds, on insert and on update alike.
            usuario.Consecutivo = 0;



            // The warehouse name is filled only when the lookup finds a row; otherwise it keeps
            // the mapped value.
            tbl_vtn_Almacen Almacen = new MeldeVio.BLL.Almacen().SelectAlmacen(usuarioMovilModel.IdAlmacen);
            if (Almacen != null)
            {
                usuario.Almacen = Almacen.Almacen;
            }
            // The distribution center lookup has no null check, so an id that is not found throws
            // out of MapData and the calling method returns false.
            tbl_vtn_CentroDistribucion centroDistribucion = new MeldeVio.BLL.CentroDistribucion().SelectCentroDistribucion(usuarioMovilModel.IdCentroDistribucion);
            usuario.CentroDistribucion = centroDistribucion.CentroDistribucion;

            // Organizations are optional here: a null list leaves the entity's organizations as
            // mapped, while null office, group or zone lists throw in the loops below.
            if (usuarioMovilModel.OrganizacionVentas != null)
            {
                ICollection<tbl_vtn_OrganizacionVentas> v_organizacionventas = new List<tbl_vtn_OrganizacionVentas>();

                foreach (OrganizacionVentaModel organizacion in usuarioMovilModel.OrganizacionVentas)
                {
                    tbl_vtn_OrganizacionVentas organizacionentidad = new tbl_vtn_OrganizacionVentas();
                    // Each id is reloaded through its service and mapped to a new entity, so only
                    // ids the service finds are attached; for ids A and B where B is not found,
                    // one organization is attached.
                    OrganizacionVentaModel organizacionmodel = organizacionVentaService.ObtenerListaOrganizacionVentaService(organizacion.IdOrganizacionVentas);
                    if (organizacionmodel != null)
                    {
                        organizacionentidad = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<OrganizacionVentaModel, tbl_vtn_OrganizacionVentas>();
                        }).CreateMapper().Map<OrganizacionVentaModel, tbl_vtn_OrganizacionVentas>(organizacionmodel);

                        v_organizacionventas.Add(organizacionentidad);
                    }
                }
                usuario.tbl_vtn_OrganizacionVentas = v_organizacionventas;
            }

            // Offices, groups and zones follow the same pattern as organizations: ids not found
            // are skipped without an error and the collection is always replaced, even with an
            // empty list.
            ICollection<tbl_vtn_OficinaVentas> v_oficinaventas = new List<tbl_vtn_OficinaVentas>();
            foreach (OficinaVentaModel oficina in usuarioMovilModel.OficinaVentas)
            {
                tbl_vtn_OficinaVentas oficinaentidad = new tbl_vtn_OficinaVentas();
                OficinaVentaModel oficinamodel = oficinaVentaService.ObtenerListaOficinaVentaService(oficina.IdOficinaVentas);
                if (oficinamodel != null)
                {
                    oficinaentidad = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<OficinaVentaModel, tbl_vtn_OficinaVentas>();
                    }).CreateMapper().Map<OficinaVentaModel, tbl_vtn_OficinaVentas>(oficinamodel);

                    v_oficinaventas.Add(oficinaentidad);
                }
            }
            usuario.tbl_vtn_OficinaVentas = v_oficinaventas;

            ICollection<tbl_vtn_GrupoVendedor> v_grupoVendedor = new List<tbl_vtn_GrupoVendedor>();
            foreach (GrupoVendedorModel grupo in usuarioMovilModel.GrupoVendedor)
            {
                tbl_vtn_GrupoVendedor grupoentidad = new tbl_vtn_GrupoVendedor();
                GrupoVendedorModel grupomodel = grupoVendedorService.ObtenerListaGrupoVendedorService(grupo.IdGrupoVendedor);
                if (grupomodel != null)
                {
                    grupoentidad = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<GrupoVendedorModel, tbl_vtn_GrupoVendedor>();
                    }).CreateMapper().Map<GrupoVendedorModel, tbl_vtn_GrupoVendedor>(grupomodel);

                    v_grupoVendedor.Add(grupoentidad);
                }
            }
            usuario.tbl_vtn_GrupoVendedor = v_grupoVendedor;


            ICollection<tbl_vtn_ZonaVentas> v_zonaventa = new List<tbl_vtn_ZonaVentas>();
            foreach (ZonaVentaModel zonaventa in usuarioMovilModel.ZonaVentas)
            {
                tbl_vtn_ZonaVentas zonaentidad = new tbl_vtn_ZonaVentas();
                ZonaVentaModel zonamodel = zonaVentaService.ObtenerListZonaVentaService(zonaventa.IdZonaVenta);
                if (zonamodel != null)
                {
                    zonaentidad = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ZonaVentaModel, tbl_vtn_ZonaVentas>();
                    }).CreateMapper().Map<ZonaVentaModel, tbl_vtn_ZonaVentas>(zonamodel);

                    v_zonaventa.Add(zonaentidad);
                }
            }
            usuario.tbl_vtn_ZonaVentas = v_zonaventa;


            return usuario;
        }

        /// <summary>
        /// Returns the value the data layer gives for the username, password and IMEI, or an empty
        /// string when any of the three is empty or the data layer returns an empty value; this
        /// method does not catch exceptions, and a null model throws.
        /// </summary>
        public String ExisteUsuarioMovilService(ExisteUsuarioModel usuarioModel)
        {
            if ((!String.IsNullOrEmpty(usuarioModel.Usuario) && !String.IsNullOrEmpty(usuarioModel.Password)) && (!String.IsNullOrEmpty(usuarioModel.IMEI)))
            {
                String usuario = usuarioMovil.ExisteUsuarioMovil(usuarioModel.Usuario, usuarioModel.Password, usuarioModel.IMEI);
                if (!String.IsNullOrEmpty(usuario))
                {
                    return usuario;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Passes a non-empty user id to the data layer's GenerarJet and returns its answer; an
        /// empty or null id gives false without a call.
        /// </summary>
        public bool GenerarJetService(String idUsuario)
        {
            if (!String.IsNullOrEmpty(idUsuario))
            {
                if (usuarioMovil.GenerarJet(idUsuario))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns every mobile user as a model, with no filtering, sorting or paging, and includes
        /// organizations as well as offices, groups and zones.
        /// </summary>
        public List<UsuarioMovilModel> ObtenerListaUsuarioMovilService()
        {
            List<UsuarioMovilModel> listaUsuarioMovilModel = new List<UsuarioMovilModel>();

            try
            {
                // If the data layer returns null the method returns null, the same value it
                // returns after an exception.
                List<tbl_vtn_UsuarioMovil> lUsuariosMovil = usuarioMovil.SelectUsuarioMovil();

                if (lUsuariosMovil != null)
                {
                    foreach (tbl_vtn_UsuarioMovil usuario in lUsuariosMovil)
                    {
                        UsuarioMovilModel usuarioMov = new UsuarioMovilModel();
                        usuarioMov.CedulaUsuario = usuario.CedulaUsuario;
                        usuarioMov.PrimerNombre = usuario.PrimerNombre;
                        usuarioMov.SegundoNombre = usuario.SegundoNombre;
                        usuarioMov.PrimerApellido = usuario.PrimerApellido;
                        usuarioMov.SegundoApellido = usuario.SegundoApellido;
                        usuarioMov.Usuario = usuario.Usuario;
                        usuarioMov.Clave = usuario.Clave;
                        usuarioMov.Habilitado = usuario.Habilitado;
                        usuarioMov.Impresion = usuario.Impresion;
                        usuarioMov.IdCentroDistribucion = usuario.IdCentroDistribucion;
                        usuarioMov.CentroDistribucion = usuario.CentroDistribucion;
                        usuarioMov.IdAlmacen = usuario.IdAlmacen;
                        usuarioMov.Almacen = usuario.Almacen;
                        usuarioMov.ResponsablePago = usuario.ResponsablePago;
                        usuarioMov.IdRolMovil = usuario.IdRolMovil;
                        usuarioMov.NumeroCelular = usuario.NumeroCelular;
                        usuarioMov.Consecutivo = usuario.Consecutivo;
                        usuarioMov.UsuarioAccion = usuario.UsuarioAccion;
                        usuarioMov.IdRolWeb = usuario.IdRolWeb;
                        usuarioMov.Fecha = usuario.Fecha;
                        usuarioMov.CambioClave = usuario.CambioClave;
                        usuarioMov.IMEI = usuario.IMEI;

                        // Each related collection is copied as id and name pairs; a null
                        // collection becomes an empty list.
                        List<OrganizacionVentaModel> lOrganizacionVentaModel = new List<OrganizacionVentaModel>();
                        if (usuario.tbl_vtn_OrganizacionVentas != null)
                        {
                            foreach (tbl_vtn_OrganizacionVentas organizacionEntidad in usuario.tbl_vtn_OrganizacionVentas)
                            {
                                OrganizacionVentaModel organizacion = new OrganizacionVentaModel();
                                organizacion.IdOrganizacionVentas = organizacionEntidad.IdOrganizacionVentas;
                                organizacion.OrganizacionVentas = organizacionEntidad.OrganizacionVentas;
                                lOrganizacionVentaModel.Add(organizacion);
                            }
                        }
                        usuarioMov.OrganizacionVentas = lOrganizacionVentaModel;

                        List<OficinaVentaModel> lOficinaVentaModel = new List<OficinaVentaModel>();
                        if (usuario.tbl_vtn_OficinaVentas != null)
                        {
                            foreach (tbl_vtn_OficinaVentas oficinaVentaEntidad in usuario.tbl_vtn_OficinaVentas)
                            {
                                OficinaVentaModel oficinaVentaModel = new OficinaVentaModel();
                                oficinaVentaModel.IdOficinaVentas = oficinaVentaEntidad.IdOficinaVentas;
                                oficinaVentaModel.OficinaVentas = oficinaVentaEntidad.OficinaVentas;
                                lOficinaVentaModel.Add(oficinaVentaModel);
                            }
                        }
                        usuarioMov.OficinaVentas = lOficinaVentaModel;


                        List<GrupoVendedorModel> lGrupoVendedorModel = new List<GrupoVendedorModel>();
                        if (usuario.tbl_vtn_GrupoVendedor != null)
                        {
                            foreach (tbl_vtn_GrupoVendedor grupoVendedorEntidad in usuario.tbl_vtn_GrupoVendedor)
                            {
                                GrupoVendedorModel grupoVendedorModel = new GrupoVendedorModel();
                                grupoVendedorModel.IdGrupoVendedor = grupoVendedorEntidad.IdGrupoVendedor;
                                grupoVendedorModel.GrupoVendedor = grupoVendedorEntidad.GrupoVendedor;
                                lGrupoVendedorModel.Add(grupoVendedorModel);
                            }
                        }
                        usuarioMov.GrupoVendedor = lGrupoVendedorModel;

                        List<ZonaVentaModel> lZonaVentaModel = new List<ZonaVentaModel>();
                        if (usuario.tbl_vtn_ZonaVentas != null)
                        {
                            foreach (tbl_vtn_ZonaVentas zonaVentaEntidad in usuario.tbl_vtn_ZonaVentas)
                            {
                                ZonaVentaModel zonaVentaModel = new ZonaVentaModel();
                                zonaVentaModel.IdZonaVenta = zonaVentaEntidad.IdZonaVenta;
                                zonaVentaModel.ZonaVenta = zonaVentaEntidad.ZonaVenta;
                                lZonaVentaModel.Add(zonaVentaModel);
                            }
                        }
                        usuarioMov.ZonaVentas = lZonaVentaModel;

                        listaUsuarioMovilModel.Add(usuarioMov);
                    }

                    // The list keeps the order in which the data layer returned the users.
                    return listaUsuarioMovilModel;
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" +
                    " - " + "Clase: " + "UsuarioMovilService" +
                    " - " + "Método: " + "ObtenerListaUsuarioMovilService" +
                    " - " + "Error: " + ex.Message +
                    " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;

        }

        public bool ActualizarEstado(MeldeVio.Model.EstadousuarioMovilDB EstadoUsuarioMovil)
        {

            return false;
        }
    }
}
