/*
 * Data access for the tbl_vtn_ClienteProspecto table through the ist_ralnenoEntities Entity
 * Framework context: reading all rows or one row by IdContactoProspecto, inserting, deleting, and
 * two kinds of update. Each method opens and disposes its own context, so entities it returns are
 * no longer tracked by any context. No method throws: errors are caught and their message and
 * inner exception are written through log.InsertRalroVex. Callers then get null or false, which
 * cannot be told apart from "not found". The batch update from the web API runs inside one
 * TransactionScope, so its saves commit or roll back together.
 */
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace MeldeVio.BLL
{
    public class ClienteProspecto
    {
        /// <summary>
        /// Shared logger for every method of this instance; both failures and not-found cases are
        /// reported through it.
        /// </summary>
        private RalroVex log = new RalroVex();
        /// <summary>
        /// Metodo que selecciona un lista de Cliente Prospecto
        /// </summary>
        /// <returns></returns>
        public List<tbl_vtn_ClienteProspecto> SelectClienteProspecto()
        {
            try
            {
                using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                {
                    // The identity Select keeps every row and column, so the whole table is loaded
                    // into memory in one query.
                    List<tbl_vtn_ClienteProspecto> clienteProspecto = db.tbl_vtn_ClienteProspecto.Select(cn => cn).ToList();
                    if (clienteProspecto != null)
                    {
                        return clienteProspecto;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla cliente Prospecto");
                    }
                }
            }
            catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteProspecto - Método: SelectClienteProspecto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
            // Reached only after an exception has been caught and logged, so callers get null
            // instead of an exception.
            return null;
        }
        /// <summary>
        /// Metodo que selecciona el cliente prospecto por el id
        /// </summary>
        /// <param name="idContactoProspecto"></param>
        /// <returns></returns>
        public tbl_vtn_ClienteProspecto SelectClienteProspecto(string idContactoProspecto)
        {
            try
            {
                using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                {
                    // If several rows share the same IdContactoProspecto, FirstOrDefault returns
                    // just one of them, in an order the query does not fix.
                    tbl_vtn_ClienteProspecto clienteProspecto = db.tbl_vtn_ClienteProspecto.Where(cp => cp.IdContactoProspecto == idContactoProspecto).FirstOrDefault();
                    if (clienteProspecto != null)
                    {
                        return clienteProspecto;
                    }
                    else
                    {
                        // The id is appended to the message so the missing key can be seen in the
                        // log.
                        log.InsertRalroVex("No se encuentran registro en la tabla cliente prospecto para el id: " + idContactoProspecto);
                    }
                }
            }
            catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteProspecto- Método: SelectClienteProspecto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
            // Null covers both a missing id and a failed query; UpdateClienteProspecto treats
            // either case as "nothing to update".
            return null;
        }
        /// <summary>
        /// Metodo que inserta un cliente prospecto
        /// </summary>
        /// <param name="clienteProspecto"></param>
        /// <returns></returns>
        public bool InsertClienteProspecto(tbl_vtn_ClienteProspecto clienteProspecto)
        {
            try
            {
                using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                {
                    // Add marks the entity as Added, and SaveChanges issues the INSERT; a
                    // constraint or connection failure lands in the catch and gives false.
                    db.tbl_vtn_ClienteProspecto.Add(clienteProspecto);
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteProspecto - Método: InsertClienteProspecto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
            return false;
        }
        /// <summary>
        /// Metodo que elimina un cliente prospecto
        /// </summary>
        /// <param name="clienteProspecto"></param>
        /// <returns></returns>
        public bool DeleteClienteProspecto(tbl_vtn_ClienteProspecto clienteProspecto)
        {
            try
            {
                using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                {
                    // Attach starts tracking the caller's object as Unchanged so that Remove can
                    // mark it Deleted; the DELETE is keyed on its primary key, and the other
                    // property values do not affect which row is removed.
                    db.tbl_vtn_ClienteProspecto.Attach(clienteProspecto);
                    db.tbl_vtn_ClienteProspecto.Remove(clienteProspecto);
                    // If no row matches the key, Entity Framework reports zero affected rows as a
                    // concurrency exception, which is caught, so the method returns false.
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteProspecto - Método: DeleteClienteProspecto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
            return false;
        }
        /// <summary>
        /// Metodo que actualiza los datos de un cliente prospecto
        /// </summary>
        /// <param name="clienteProspecto"></param>
        /// <returns></returns>
        public bool UpdateClienteProspecto(tbl_vtn_ClienteProspecto clienteProspecto)
        {
            try
            {
                using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                {
                    // The current row is loaded through the other overload, which uses its own
                    // disposed context, so the result is not tracked by db and must be attached
                    // below.
                    tbl_vtn_ClienteProspecto clienteProsp = SelectClienteProspecto(clienteProspecto.IdContactoProspecto);
                    if (clienteProsp != null)
                    {
                        // Only these thirteen fields are taken from the argument; the fields set
                        // by the web API update, such as IdUsuarioMovil, Latitud and the mobile
                        // dates, keep their stored values.
                        clienteProsp.NombreCliente = clienteProspecto.NombreCliente;
                        clienteProsp.DireccionCliente = clienteProspecto.DireccionCliente;
                        clienteProsp.Ciudad = clienteProspecto.Ciudad;
                        clienteProsp.Telefono1 = clienteProspecto.Telefono1;
                        clienteProsp.TelefonoMovil = clienteProspecto.TelefonoMovil;
                        clienteProsp.FechaContacto = clienteProspecto.FechaContacto;
                        clienteProsp.HoraContacto = clienteProspecto.HoraContacto;
                        clienteProsp.Observaciones = clienteProspecto.Observaciones;
                        clienteProsp.ZonaVenta = clienteProspecto.ZonaVenta;
                        clienteProsp.IdGrupoVendedor = clienteProspecto.IdGrupoVendedor;
                        clienteProsp.IdOficinaVentas = clienteProspecto.IdOficinaVentas;
                        clienteProsp.DeOficinaVentas = clienteProspecto.DeOficinaVentas;
                        clienteProsp.DeGrupoVendedor = clienteProspecto.DeGrupoVendedor;
                        db.tbl_vtn_ClienteProspecto.Attach(clienteProsp);
                        // Marking the attached entity Modified makes SaveChanges write every
                        // column, both the copied values and the values just read back.
                        db.Entry(clienteProsp).State = System.Data.Entity.EntityState.Modified;
                        db.SaveChanges();
                        return true;
                    }
                }
            }
            catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteProspecto - Método: UpdateClienteProspecto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
            // False means the id was not found (logged by the select) or an exception was caught.
            return false;
        }
        /// <summary>
        /// Metodo que actualiza los datos de un cliente prospecto desde la web api
        /// </summary>
        /// <param name="clienteProspecto"></param>
        /// <returns></returns>
        public bool UpdateClienteProspectoWebApi(List<tbl_vtn_ClienteProspecto> clienteProspecto)
        {
            try
            {
                // One ambient transaction covers the whole list, so the per-item SaveChanges calls
                // below commit or roll back together.
                using (TransactionScope scope = new TransactionScope())
                {
                    using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                    {
                        foreach (var item in clienteProspecto)
                        {
                            // Items whose id is not found are skipped, and the method still
                            // returns true; a failing lookup throws and fails the whole batch.
                            tbl_vtn_ClienteProspecto clienteProsp = db.tbl_vtn_ClienteProspecto.Where(cp => cp.IdContactoProspecto == item.IdContactoProspecto).FirstOrDefault();
                            if (clienteProsp != null)
                            {
                                // HoraContacto is set from the server clock rather than from the
                                // item: at 14:35 it becomes "14", with no minutes and no leading
                                // zero for early hours.
                                clienteProsp.HoraContacto = DateTime.Now.Hour.ToString();
                                clienteProsp.IdUsuarioMovil = item.IdUsuarioMovil;
                                clienteProsp.ComentarioVisita = item.ComentarioVisita;
                                clienteProsp.Latitud = item.Latitud;
                                clienteProsp.Longitud = item.Longitud;
                                clienteProsp.FechaFinMovil = item.FechaFinMovil;
                                clienteProsp.FechaInicioMovil = item.FechaInicioMovil;
                                db.tbl_vtn_ClienteProspecto.Attach(clienteProsp);
                                // The row was loaded by this same context, so setting Modified
                                // writes all of its columns in one UPDATE.
                                db.Entry(clienteProsp).State = System.Data.Entity.EntityState.Modified;
                                db.SaveChanges();
                            }
                            else
                                log.InsertRalroVex("No se encuentran registro en la tabla cliente prospecto para el id: " + item.IdContactoProspecto);
                        }
                        // Complete lets the transaction commit when the scope is disposed; without
                        // it, every save above would be rolled back.
                        scope.Complete();
                        return true;
                    }
                }
            }
            catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteProspecto - Método: UpdateClienteProspectoWeb - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
            // A null list makes the foreach throw, so it also ends here with false.
            return false;
        }
    }
}
