/*
 * Reads, inserts, deletes and updates web users through Entity Framework. Each method opens its
 * own ist_ralnenoEntities context and disposes it before returning, so returned entities are
 * detached and carry only the related rows loaded by Include. Database errors never reach the
 * caller: each method catches them, writes a message through the shared RalroVex field, and
 * returns null or false. RalroVex opens a separate context and rethrows its own failures, so an
 * error while logging does escape. Insert adds one role link row, and Update replaces the role
 * links with one built from the caller's first role.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class UsuarioWeb
    {
        /// <summary>
        /// Shared by every method of the instance for error and no-data messages; it holds no
        /// state, so one instance serves all calls.
        /// </summary>
        RalroVex log = new RalroVex();

        // SELECT
        public List<tbl_vtn_UsuarioWeb> SelectUsuarioWeb()
        {
            try
            {
                // Offices, seller groups, zones, role links and each link's role are loaded
                // eagerly, so they are already filled when the context is disposed at the end of
                // this block; the string Include loads zones just as the lambda form would.
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    //Obtenemos la informacion desde la base de datos
                    var query = context.tbl_vtn_UsuarioWeb.Include(uw => uw.tbl_vtn_OficinaVentas)
                        .Include(uw => uw.tbl_vtn_GrupoVendedor).Include("tbl_vtn_ZonaVentas").Include(uw => uw.tbl_vtn_UsuarioWebRol)
                        .Include(uw => uw.tbl_vtn_UsuarioWebRol.Select(uwr => uwr.tbl_vtn_Rol))
                        .Select(uw => uw).ToList();
                    // ToList gives an empty list, not null, when the table has no rows, so callers
                    // get null only after an exception was caught and logged.
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla usuario web");
                }
            }
            catch (Exception ex)
            {
                //Insertamos el error
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Usuario Web - Método: SelectUsuarioWeb - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        // SELECT X ID
        public tbl_vtn_UsuarioWeb SelectUsuarioWeb(int IdUsuarioWeb)
        {
            try
            {
                // Same eager loads as the list query plus sales organizations; FirstOrDefault
                // yields null when no user has this Id, which is logged and returned as null.
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    //Obtenemos la informacion del usuario
                    var query = context.tbl_vtn_UsuarioWeb.Include(uw => uw.tbl_vtn_OficinaVentas)
                        .Include(uw => uw.tbl_vtn_GrupoVendedor).Include("tbl_vtn_ZonaVentas").Include(uw => uw.tbl_vtn_OrganizacionVentas).Include(uw => uw.tbl_vtn_UsuarioWebRol)
                        .Include(uw => uw.tbl_vtn_UsuarioWebRol.Select(uwr => uwr.tbl_vtn_Rol))
                        .Where(uw => uw.Id == IdUsuarioWeb).FirstOrDefault();
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla usuarioweb");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Usuario Web - Método: SelectUsuarioWeb Parametro: " + IdUsuarioWeb + " - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        // SELECT X NOMBRE DE USUARIO
        public tbl_vtn_UsuarioWeb SelectUsuarioWebUser(string Usuario)
        {
            try
            {
                // Only the role link rows are loaded, not the roles they point to, so those roles
                // are not loaded once the context is gone.
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    //Obtenemos la informacion del usuario
                    var query = context.tbl_vtn_UsuarioWeb.Include(uw => uw.tbl_vtn_UsuarioWebRol)
                    .Where(uw => uw.Usuario == Usuario).FirstOrDefault();
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla usuario web");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: UsuarioWeb - Método: SelectUsuarioWebUser Parametro: " + Usuario + " - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        // INSERT
        public bool InsertUsuarioWeb(tbl_vtn_UsuarioWeb usuarioWeb, int rol)
        {
            // Inserts the user and then one role link row in one transaction; returns false and
            // logs, keeping neither row, if either save throws.
            tbl_vtn_UsuarioWebRol usuarioWebRol = new tbl_vtn_UsuarioWebRol();
            // The catch sits outside both using blocks, so by the time it logs, the scope has been
            // disposed without Complete and the transaction rolled back; the log row is written
            // afterwards and is kept.
            try
            {
                using (TransactionScope scope = new TransactionScope())
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    // Quitamos la clave
                    usuarioWeb.Clave = string.Empty;
                    // Adjuntando la instancia de UsuarioWeb y ponerlo en estado "Agregado"
                    context.tbl_vtn_UsuarioWeb.Attach(usuarioWeb);
                    // Attach tracks the caller's object as unchanged and Add then switches it to
                    // added, so this same instance is inserted and receives the generated key; it
                    // keeps the emptied Clave even if the insert later fails.
                    context.tbl_vtn_UsuarioWeb.Add(usuarioWeb);
                    // This first save must run before the role row is built, because it fills
                    // usuarioWeb.Id from the database. If the second save fails, the scope is not
                    // completed and the user row is rolled back.
                    context.SaveChanges();
                    // Insertamos el rol en la tabla intermedia
                    usuarioWebRol.IdRole = rol;
                    usuarioWebRol.IdUsuario = usuarioWeb.Id;
                    context.tbl_vtn_UsuarioWebRol.Add(usuarioWebRol);
                    context.SaveChanges();
                    // Complete must follow both saves; any exception before it leaves the scope
                    // uncommitted, so disposal rolls both inserts back.
                    scope.Complete();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: UsarioWeb - Método: InsertUsuarioWeb - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        // DELETE
        public bool DeleteUsuarioWeb(tbl_vtn_UsuarioWeb usuarioWeb)
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    // Adjuntando la instancia de UsuarioWeb y ponerlo en estado "Eliminado"
                    context.tbl_vtn_UsuarioWeb.Attach(usuarioWeb);
                    // Attach then Remove marks the caller's object deleted by its key without
                    // loading the row; if no row has that key, the save affects zero rows, Entity
                    // Framework raises a concurrency exception, and the method logs and returns
                    // false.
                    context.tbl_vtn_UsuarioWeb.Remove(usuarioWeb);
                    context.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: UsuarioWeb - Método: DeleteUsuarioWeb - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        // UPDATE
        public bool UpdateUsuarioWeb(tbl_vtn_UsuarioWeb usuarioWeb)
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    // The stored user is loaded with its office, seller-group, zone and
                    // organization sets so they can be cleared and refilled below; if the Id is
                    // not found, usuario is null and the next assignment throws, ending in the log
                    // and a false result.
                    var usuario = context.tbl_vtn_UsuarioWeb.Include(uw => uw.tbl_vtn_OficinaVentas)
                        .Include(uw => uw.tbl_vtn_GrupoVendedor).Include("tbl_vtn_ZonaVentas").Include(uw => uw.tbl_vtn_OrganizacionVentas)
                        .Where(uw => uw.Id == usuarioWeb.Id).FirstOrDefault();
                    // Promover a nuevo con la información guardada
                    usuario.Fecha = usuarioWeb.Fecha;
                    usuario.Habilitado = usuarioWeb.Habilitado;
                    usuario.ResponsablePago = usuarioWeb.ResponsablePago;
                    usuario.Usuario = usuarioWeb.Usuario;
                    usuario.UsuarioAccion = usuarioWeb.UsuarioAccion;
                    // Only these six fields and the relation sets below come from the caller;
                    // Clave and other columns keep their stored values.
                    usuario.UsuarioMovil = usuarioWeb.UsuarioMovil;
                    // Trabajando en la tabla intermedia
                    usuario.tbl_vtn_UsuarioWebRol = usuarioWeb.tbl_vtn_UsuarioWebRol;
                    // Obtenemos el rol asignado
                    int IdRol = usuarioWeb.tbl_vtn_UsuarioWebRol.Select(uw => uw.IdRole).FirstOrDefault();
                    // usuario's role collection is now the caller's own collection object, so this
                    // Clear also empties usuarioWeb's list; the replacement holds one link with
                    // the role read above, e.g. roles 3 and 5 given keeps only 3, and no roles
                    // gives role 0.
                    usuario.tbl_vtn_UsuarioWebRol.Clear();
                    usuario.tbl_vtn_UsuarioWebRol = new List<tbl_vtn_UsuarioWebRol> {
                                                                                         new tbl_vtn_UsuarioWebRol { IdRole = IdRol, IdUsuario = usuarioWeb.Id}
                                                                                        };
                    // List Organizaciones
                    usuario.tbl_vtn_OrganizacionVentas.Clear();
                    // Each set is cleared and refilled with entities found by key in this context,
                    // so only the caller's ids matter: giving organizations A and B leaves the
                    // user linked to exactly A and B, and an empty list removes every link.
                    foreach (var orga in usuarioWeb.tbl_vtn_OrganizacionVentas)
                    {
                        usuario.tbl_vtn_OrganizacionVentas.Add(context.tbl_vtn_OrganizacionVentas.Find(orga.IdOrganizacionVentas));
                    }
                    // List Oficinas
                    usuario.tbl_vtn_OficinaVentas.Clear();
                    foreach (var oficina in usuarioWeb.tbl_vtn_OficinaVentas)
                    {
                        usuario.tbl_vtn_OficinaVentas.Add(context.tbl_vtn_OficinaVentas.Find(oficina.IdOficinaVentas));
                    }
                    // List Grupos de vendedores
                    usuario.tbl_vtn_GrupoVendedor.Clear();
                    foreach (var grupo in usuarioWeb.tbl_vtn_GrupoVendedor)
                    {
                        usuario.tbl_vtn_GrupoVendedor.Add(context.tbl_vtn_GrupoVendedor.Find(grupo.IdGrupoVendedor));
                    }
                    // List Zonas
                    usuario.tbl_vtn_ZonaVentas.Clear();
                    foreach (var zv in usuarioWeb.tbl_vtn_ZonaVentas)
                    {
                        usuario.tbl_vtn_ZonaVentas.Add(context.tbl_vtn_ZonaVentas.Find(zv.IdZonaVenta));
                    }
                    //Adjuntar el usuario al contexto - lo que marca como para actualizar
                    context.tbl_vtn_UsuarioWeb.Attach(usuario);
                    //Guardar el estado de "modificado" para el usuario
                    context.Entry(usuario).State = EntityState.Modified;
                    // The Modified state makes the save write every scalar column of the user row,
                    // using the loaded values for fields not copied, along with the relation
                    // changes.
                    context.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: UsuarioWeb - Método: UpdateUsuarioWeb - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
