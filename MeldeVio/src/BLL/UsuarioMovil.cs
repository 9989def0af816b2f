/*
 * Manages mobile user records through an Entity Framework context: listing and filtering users
 * with their sales offices, zones, seller groups, organizations and mobile role, looking one up by
 * CedulaUsuario, checking for duplicate identifiers, inserting, updating, deleting and changing
 * status flags. Every method opens and disposes its own context, so returned entities are detached
 * and nothing is shared between calls except the log field. Insert, delete and IMEI-activating
 * updates write a flattened snapshot to the auditor table through InsertUsuarioMovilAuditar, in a
 * separate context: after the main save for insert and delete, before it for updates. Failures are
 * caught, logged with project, class, method and inner exception, and turned into null, false or
 * an empty string rather than rethrown.
 */
using AutoMapper;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using MeldeVio.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MeldeVio.BLL
{
    public class UsuarioMovil
    {
        /// <summary>
        /// One instance per UsuarioMovil object; every method sends its not-found and error
        /// messages to it through InsertRalroVex.
        /// </summary>
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Obtiene Usuarios Movil
        /// </summary>
        public List<tbl_vtn_UsuarioMovil> SelectUsuarioMovil(string Usuario, int IdRolMovil, string IdOficinaVenta, string IdGrupoVendedor, string IdZona)
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {                               
                    // The whole table is loaded with the five related collections before any
                    // filter runs, so every filter below works in memory with LINQ to Objects, and
                    // the result stays usable after the context is disposed.
                    var result = entities.tbl_vtn_UsuarioMovil
                        .Include("tbl_vtn_OficinaVentas")
                        .Include("tbl_vtn_GrupoVendedor")
                        .Include("tbl_vtn_ZonaVentas")
                        .Include("tbl_vtn_OrganizacionVentas")
                        .Include("tbl_vtn_RolMovil")
                        .ToList();
                    
                    if (result != null)
                    {
                        // A null argument skips its filter; Contains here is the .NET ordinal,
                        // case-sensitive substring test, so "ana" matches "juana" but not "Ana".
                        if (Usuario != null)
                            result = result.Where(x => x.Usuario.Contains(Usuario)).ToList();

                        // Zero means no role filter, so a role whose id is 0 cannot be selected
                        // through this argument.
                        if (IdRolMovil != 0)
                            result = result.Where(x => x.IdRolMovil == IdRolMovil).ToList();

                        if (IdOficinaVenta != null)
                        {
                            // SelectMany keeps a user once for each of its offices whose
                            // IdOficinaVentas equals the argument and drops users with none; a
                            // user linked to offices "A" and "B" survives a filter on "B" and
                            // disappears on "C". The zone and seller-group filters below work the
                            // same way and run in sequence, so every given filter must match.
                            result = result.SelectMany(usuario => usuario.tbl_vtn_OficinaVentas.Where(x => x.IdOficinaVentas == IdOficinaVenta), (usuario, oficina) => usuario).ToList();
                        }

                        if (IdZona != null)
                        {
                            result = result.SelectMany(usuario => usuario.tbl_vtn_ZonaVentas.Where(x => x.IdZonaVenta == IdZona), (usuario, zona) => usuario).ToList();
                        }

                        if (IdGrupoVendedor != null)
                        {
                            result = result.SelectMany(usuario => usuario.tbl_vtn_GrupoVendedor.Where(x => x.IdGrupoVendedor == IdGrupoVendedor), (usuario, grupo) => usuario).ToList();
                        }

                        return result;
                    }

                    log.InsertRalroVex("No se encuentran registro en la tabla usuario movil");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the database query, is logged here and the
                // method falls through to return null; nothing is rethrown.
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "SelectUsuarioMovil" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return null;           
        }

        /// <summary>
        /// Unfiltered variant: the same eager load as the filtered overload, returning every user
        /// with its five related collections, or null after a logged error.
        /// </summary>
        public List<tbl_vtn_UsuarioMovil> SelectUsuarioMovil()
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {
                   var result = entities.tbl_vtn_UsuarioMovil
                        .Include("tbl_vtn_OficinaVentas")
                        .Include("tbl_vtn_GrupoVendedor")
                        .Include("tbl_vtn_ZonaVentas")
                        .Include("tbl_vtn_OrganizacionVentas")
                        .Include("tbl_vtn_RolMovil")
                        .ToList();

                    if (result != null)
                    {
                        return result;
                    }

                    log.InsertRalroVex("No se encuentran registro en la tabla usuario movil");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "SelectUsuarioMovil" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return null;
        }

        /// <summary>
        /// Looks a user up by CedulaUsuario; the mobile role navigation is not included here,
        /// unlike the list overloads. Returns the first match, or null after logging when there is
        /// none or the query fails.
        /// </summary>
        public tbl_vtn_UsuarioMovil SelectUsuarioMovil(string idUsuarioMovil)
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {
                    tbl_vtn_UsuarioMovil result = entities.tbl_vtn_UsuarioMovil
                        .Include("tbl_vtn_OficinaVentas")
                        .Include("tbl_vtn_GrupoVendedor")
                        .Include("tbl_vtn_ZonaVentas")
                        .Include("tbl_vtn_OrganizacionVentas")
                        .Where(c => c.CedulaUsuario == idUsuarioMovil).FirstOrDefault();

                    if (result != null)
                    {
                        return result;
                    }

                    log.InsertRalroVex("No se encuentran registro en la tabla usuario movil para el id: " + idUsuarioMovil);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "SelectUsuarioMovil" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return null;
        }

        /// <summary>
        /// Duplicate check: returns true when a stored record already uses one of the given values
        /// and false otherwise; a logged exception, including one from a null operacion, also
        /// yields false.
        /// </summary>
        public bool SelectUsuarioMovil(string cedulaUsuario, string IMEI, string numeroCelular, string usuario, string operacion)
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {
                    int contador = 0;
                    // Any operacion other than exactly "UPDATE" (case-sensitive) is treated as a
                    // new record: each non-null argument adds its match count, and one match on
                    // any field is enough. Example: the cedula matches 0 rows and the IMEI matches
                    // 1, so contador is 1 and true is returned.
                    if (operacion.Equals("UPDATE") == false)
                    {
                        if (cedulaUsuario != null)
                        {
                            contador += entities.tbl_vtn_UsuarioMovil.Count(c => c.CedulaUsuario == cedulaUsuario);
                        }

                        if (IMEI != null)
                        {
                            contador += entities.tbl_vtn_UsuarioMovil.Count(c => c.IMEI == IMEI);
                        }

                        if (numeroCelular != null)
                        {
                            contador += entities.tbl_vtn_UsuarioMovil.Count(c => c.NumeroCelular == numeroCelular);
                        }

                        if (usuario != null)
                        {
                            contador += entities.tbl_vtn_UsuarioMovil.Count(c => c.Usuario == usuario);
                        }

                        if (contador > 0)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // For an update the user's own row is excluded by CedulaUsuario, so
                        // keeping its current IMEI, phone or user name is not reported; only
                        // another row sharing any of those three values gives true. The cedula
                        // itself is not checked in this branch.
                        int count = entities.tbl_vtn_UsuarioMovil.Where(c => c.CedulaUsuario != cedulaUsuario).Where(c => c.IMEI == IMEI || c.NumeroCelular == numeroCelular || c.Usuario == usuario).ToList().Count;
                        if (count > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "SelectUsuarioMovil" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }
            return false;
        }

        /// <summary>
        /// Returns every audit row stored for the given cedula, an empty list when there are none,
        /// or null after a logged error.
        /// </summary>
        public List<tbl_vtn_UsuarioMovilAuditor> SelectUsuarioMovilAuditor(string CedulaUsuario)
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {
                    List<tbl_vtn_UsuarioMovilAuditor> result = entities.tbl_vtn_UsuarioMovilAuditor
                        .Where(uma => uma.CedulaUsuario == CedulaUsuario)
                        .ToList();

                    if (result != null)
                    {
                        return result;
                    }

                    log.InsertRalroVex("No se encuentran registro en la tabla usuario movil Auditor");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "SelectUsuarioMovilAuditor" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return null;
        }

        /// <summary>
        /// Inserta nuevo Usuario móvil
        /// </summary>
        /// <param name="usuarioMovil"></param>
        public bool InsertUsuarioMovil(tbl_vtn_UsuarioMovil usuarioMovil)
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {
                    // Attach followed by Add leaves the graph marked Added in this context, so
                    // SaveChanges inserts the user; the audit row is written only after that save
                    // succeeds, in its own context.
                    entities.tbl_vtn_UsuarioMovil.Attach(usuarioMovil);

                    entities.tbl_vtn_UsuarioMovil.Add(usuarioMovil);
                    entities.SaveChanges();

                    InsertUsuarioMovilAuditar(usuarioMovil, "INSERT");

                    return true;
                }
            }
            catch (Exception ex)
            {
                // When the inner exception carries exactly this message the method returns true
                // without logging or writing an audit row; any other failure is logged and returns
                // false. The comparison is on the full text, so any differently worded message
                // falls through to the log.
                if (ex.InnerException != null && ex.InnerException.Message.ToString() == "A circular relationship path has been detected while enforcing a referential integrity constraints. Referential integrity cannot be enforced on circular relationships.")
                {
                    return true;
                }

                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "InsertUsuarioMovil" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }
            return false;
        }

        public bool DeleteUsuarioMovil(tbl_vtn_UsuarioMovil usuarioMovil)
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {
                    // The passed entity is attached to a fresh context and removed, so it must
                    // carry the key of an existing row; the audit snapshot is built afterwards
                    // from the same in-memory object, with whatever related collections it still
                    // holds.
                    entities.tbl_vtn_UsuarioMovil.Attach(usuarioMovil);

                    entities.tbl_vtn_UsuarioMovil.Remove(usuarioMovil);
                    // If SaveChanges throws, the failure is logged, false is returned and no audit
                    // row is written.
                    entities.SaveChanges();

                    InsertUsuarioMovilAuditar(usuarioMovil, "DELETE");

                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "DeleteUsuarioMovil" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }
            return false;
        }

        /// <summary>
        /// Inserta nuevo Usuario móvil Auditar
        /// </summary>
        /// <param name="usuarioMovil"></param>
        /// <param name="Accion"></param>
        public bool InsertUsuarioMovilAuditar(tbl_vtn_UsuarioMovil usuarioMovil, string Accion)
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {
                    // Builds a snapshot of the user for the auditor table with the given Accion
                    // ("INSERT", "DELETE" or "UPDATE" in this class) and the local time of the
                    // call. Returns false after logging if anything fails, including a null
                    // related collection in the loops below; the callers in this class ignore the
                    // result.
                    tbl_vtn_UsuarioMovilAuditor usuarioMovilAuditar = new tbl_vtn_UsuarioMovilAuditor();
                    usuarioMovilAuditar.Accion = Accion;
                    usuarioMovilAuditar.FechaAccion = DateTime.Now;
                    usuarioMovilAuditar.UsuarioAccion = usuarioMovil.UsuarioAccion;
                    usuarioMovilAuditar.IdRolMovil = usuarioMovil.IdRolMovil;
                    usuarioMovilAuditar.IdRolWeb = usuarioMovil.IdRolWeb;
                    usuarioMovilAuditar.IdCentroDistribucion = usuarioMovil.IdCentroDistribucion;
                    usuarioMovilAuditar.IdAlmacen = usuarioMovil.IdAlmacen;
                    usuarioMovilAuditar.CedulaUsuario = usuarioMovil.CedulaUsuario;
                    usuarioMovilAuditar.IMEI = usuarioMovil.IMEI;
                    usuarioMovilAuditar.NumeroCelular = usuarioMovil.NumeroCelular;
                    usuarioMovilAuditar.PrimerNombre = usuarioMovil.PrimerNombre;
                    usuarioMovilAuditar.SegundoNombre = usuarioMovil.SegundoNombre;
                    usuarioMovilAuditar.PrimerApellido = usuarioMovil.PrimerApellido;
                    usuarioMovilAuditar.SegundoApellido = usuarioMovil.SegundoApellido;
                    usuarioMovilAuditar.Impresion = usuarioMovil.Impresion;
                    usuarioMovilAuditar.FechaIMEIInicio = usuarioMovil.FechaIMEIIncio;
                    usuarioMovilAuditar.FechaIMEIFin = usuarioMovil.FechaIMEIFin;

                    foreach (tbl_vtn_OrganizacionVentas item in usuarioMovil.tbl_vtn_OrganizacionVentas)
                    {
                        // Each related collection is flattened into one string of bracketed
                        // values, each followed by ", "; starting from null, += treats it as
                        // empty, so ids "1000" and "2000" give "[1000], [2000], " and an empty
                        // collection leaves the column null.
                        usuarioMovilAuditar.OrganizacionVenta += "[" + item.IdOrganizacionVentas + "], ";
                    }

                    foreach (tbl_vtn_OficinaVentas item in usuarioMovil.tbl_vtn_OficinaVentas)
                    {
                        // Offices record the OficinaVentas value of each item, not the
                        // IdOficinaVentas used by the filters above.
                        usuarioMovilAuditar.OficinaVenta += "[" + item.OficinaVentas + "], ";
                    }

                    foreach (tbl_vtn_ZonaVentas item in usuarioMovil.tbl_vtn_ZonaVentas)
                    {
                        usuarioMovilAuditar.ZonaVenta += "[" + item.IdZonaVenta + "], ";
                    }

                    foreach (tbl_vtn_GrupoVendedor item in usuarioMovil.tbl_vtn_GrupoVendedor)
                    {
                        usuarioMovilAuditar.GrupoVendedor += "[" + item.IdGrupoVendedor + "], ";
                    }

                    // Saved in this method's own context, separate from the caller's, so the audit
                    // row persists even if the caller's later work fails.
                    entities.tbl_vtn_UsuarioMovilAuditor.Add(usuarioMovilAuditar);
                    entities.SaveChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "InsertUsuarioMovil" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));

            }
            return false;
        }

        /// <summary>
        /// Actualiza Usuario Movil
        /// </summary>
        /// <param name="usuarioMovil"></param>
        public bool UpdateMovilUsuario(tbl_vtn_UsuarioMovil usuarioMovil)
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {
                    // Loads the tracked row by CedulaUsuario with four collections so they can be
                    // replaced; if no row exists userMovil is null and the assignment below
                    // throws, which the catch logs and turns into false.
                    tbl_vtn_UsuarioMovil userMovil = entities.tbl_vtn_UsuarioMovil
                        .Include("tbl_vtn_OficinaVentas")
                        .Include("tbl_vtn_GrupoVendedor")
                        .Include("tbl_vtn_ZonaVentas")
                        .Include("tbl_vtn_OrganizacionVentas")
                        .Where(c => c.CedulaUsuario == usuarioMovil.CedulaUsuario).FirstOrDefault();

                    userMovil.IMEI = usuarioMovil.IMEI;
                    userMovil.Usuario = usuarioMovil.Usuario;
                    userMovil.NumeroCelular = usuarioMovil.NumeroCelular;
                    userMovil.IdRolMovil = usuarioMovil.IdRolMovil;
                    userMovil.IdRolWeb = usuarioMovil.IdRolWeb;
                    userMovil.Habilitado = usuarioMovil.Habilitado;
                    userMovil.CambioClave = usuarioMovil.CambioClave;
                    userMovil.Impresion = usuarioMovil.Impresion;
                    userMovil.PrimerNombre = usuarioMovil.PrimerNombre;                    
                    userMovil.SegundoNombre = usuarioMovil.SegundoNombre;
                    userMovil.PrimerApellido = usuarioMovil.PrimerApellido;
                    userMovil.SegundoApellido = usuarioMovil.SegundoApellido;
                    userMovil.IdCentroDistribucion = usuarioMovil.IdCentroDistribucion;
                    userMovil.CentroDistribucion = usuarioMovil.CentroDistribucion;
                    userMovil.IdAlmacen = usuarioMovil.IdAlmacen;
                    userMovil.Almacen = usuarioMovil.Almacen;
                    userMovil.ResponsablePago = usuarioMovil.ResponsablePago;
                    userMovil.IMEIActivo = usuarioMovil.IMEIActivo;
                    userMovil.Fecha = usuarioMovil.Fecha;
                    // A null Clave keeps the stored password; any other value, including an empty
                    // string, replaces it.
                    if (usuarioMovil.Clave != null)
                        userMovil.Clave = usuarioMovil.Clave;

                    // Each collection is cleared and refilled with entities fetched by key from
                    // this same context through Find, so the links end up matching the caller's
                    // lists while the caller's detached objects are never attached. Only the
                    // organization list may be null; the other three are iterated directly.
                    userMovil.tbl_vtn_OrganizacionVentas.Clear();
                    if (usuarioMovil.tbl_vtn_OrganizacionVentas != null)
                    {
                        foreach (tbl_vtn_OrganizacionVentas item in usuarioMovil.tbl_vtn_OrganizacionVentas)
                        {
                            userMovil.tbl_vtn_OrganizacionVentas.Add(entities.tbl_vtn_OrganizacionVentas.Find(item.IdOrganizacionVentas));
                        }
                    }

                    userMovil.tbl_vtn_OficinaVentas.Clear();
                    foreach (tbl_vtn_OficinaVentas item in usuarioMovil.tbl_vtn_OficinaVentas)
                    {
                        userMovil.tbl_vtn_OficinaVentas.Add(entities.tbl_vtn_OficinaVentas.Find(item.IdOficinaVentas));
                    }

                    userMovil.tbl_vtn_GrupoVendedor.Clear();
                    foreach (tbl_vtn_GrupoVendedor item in usuarioMovil.tbl_vtn_GrupoVendedor)
                    {
                        userMovil.tbl_vtn_GrupoVendedor.Add(entities.tbl_vtn_GrupoVendedor.Find(item.IdGrupoVendedor));
                    }

                    userMovil.tbl_vtn_ZonaVentas.Clear();
                    foreach (tbl_vtn_ZonaVentas item in usuarioMovil.tbl_vtn_ZonaVentas)
                    {
                        userMovil.tbl_vtn_ZonaVentas.Add(entities.tbl_vtn_ZonaVentas.Find(item.IdZonaVenta));
                    }

                    // When IMEIActivo is true the audit row is written first, from the tracked
                    // entity after the new values are copied but before the IMEI dates change, and
                    // then the start date is set to now and the end date cleared. Otherwise only
                    // the end date is stamped with the current time, on every such update.
                    if (usuarioMovil.IMEIActivo == true)
                    {
                        InsertUsuarioMovilAuditar(userMovil, "UPDATE");
                        userMovil.FechaIMEIIncio = DateTime.Now;
                        userMovil.FechaIMEIFin = null;
                    }
                    else
                    {
                        userMovil.FechaIMEIFin = DateTime.Now;
                    }

                    entities.tbl_vtn_UsuarioMovil.Attach(userMovil);
                    // Setting the state to Modified makes SaveChanges write every scalar column,
                    // not only the changed ones, together with the collection changes.
                    entities.Entry(userMovil).State = System.Data.Entity.EntityState.Modified;

                    entities.SaveChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "UpdateCanalDistribucion" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }
            return false;
        }

        /// <summary>
        /// Buscar Usuario móvil segun su estructura Comercial
        /// </summary>
        public bool SelectUsuarioMovilParecido(string OrganizacionVenta, string OficinaVenta, string GrupoVenta, string ZonaVenta)
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {
                    // Calls the stored procedure with the four structure values and reports
                    // whether it returns at least one row; no row and a logged error both give
                    // false.
                    sp_lorvara_ObtenerEstructuraMicroaliadoUsuarioMovil_Result result = entities.sp_lorvara_ObtenerEstructuraMicroaliadoUsuarioMovil(OrganizacionVenta, OficinaVenta, GrupoVenta, ZonaVenta).FirstOrDefault();

                    if (result != null)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "SelectUsuarioMovilParecido" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }
            return false;
        }

        /// <summary>
        /// Verifica si existe el usuario móvil habilitado con la clave y el IMEI activo indicados
        /// </summary>
        public string ExisteUsuarioMovil(string Usuario, string Password, string IMEI)
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {
                    // All five conditions must hold: user name, Clave and IMEI equal the arguments
                    // as compared by the database, and both Habilitado and IMEIActivo are true. On
                    // a match the CedulaUsuario is returned; no match or an error yields an empty
                    // string, never null.
                    tbl_vtn_UsuarioMovil result = entities.tbl_vtn_UsuarioMovil.Where(m => m.Usuario == Usuario && m.Clave == Password && m.IMEI == IMEI && m.Habilitado == true && m.IMEIActivo == true).FirstOrDefault();

                    if (result != null)
                    {
                        return result.CedulaUsuario;
                    }

                    log.InsertRalroVex("No se encuentran registro en la tabla usuario movil para el usuario: " + Usuario + " IMEI: " + IMEI);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "ExisteUsuarioMovil" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return string.Empty;
        }

        /// <summary>
        /// Generar Jet
        /// </summary>
        public bool GenerarJet(string Idusuario)
        {
            try
            {
                using (ist_ralnenoEntities entidades = new ist_ralnenoEntities())
                {
                    // The timeout is in seconds, so 30 * 60 gives 1800 seconds, thirty minutes,
                    // for the stored procedure.
                    entidades.Database.CommandTimeout = 30 * 60;
                    int result = entidades.sp_GenerarJetVTN(Idusuario);

                    // Only a returned value of -1 counts as success; any other value is logged and
                    // returns false.
                    if (result == -1)
                    {
                        return true;
                    }

                    log.InsertRalroVex("No se realizo proceso con el sp sp_GenerarJetVTN()");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "GenerarJet" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return false;
        }

        /// <summary>
        /// Actualiza estado del Usuario móvil
        /// </summary>
        public bool ActualizarEstado(EstadousuarioMovilDB EstadoUsuarioMovil)
        {
            try
            {
                using (ist_ralnenoEntities entities = new ist_ralnenoEntities())
                {
                    // Loads by CedulaUsuario and changes only CambioClave, Impresion and
                    // Habilitado; no audit row is written for this change.
                    tbl_vtn_UsuarioMovil usuarioMovil = entities.tbl_vtn_UsuarioMovil
                        .Where(c => c.CedulaUsuario == EstadoUsuarioMovil.CedulaUsuario).FirstOrDefault();

                    // When no user has that cedula the method returns false without logging
                    // anything.
                    if (usuarioMovil != null)
                    {
                        usuarioMovil.CambioClave = EstadoUsuarioMovil.CambioClave;
                        usuarioMovil.Impresion = EstadoUsuarioMovil.Impresion;
                        usuarioMovil.Habilitado = EstadoUsuarioMovil.Habilitado;
                        
                        entities.tbl_vtn_UsuarioMovil.Attach(usuarioMovil);
                        // Marking the entity Modified makes SaveChanges write every scalar column
                        // of the row, not only the three flags set above.
                        entities.Entry(usuarioMovil).State = System.Data.Entity.EntityState.Modified;

                        entities.SaveChanges();

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: " + "MeldeVio" + " - Clase: " + "UsuarioMovil" + " - Método: " + "ActualizarEstado" + " - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return false;
        }
    }
}
