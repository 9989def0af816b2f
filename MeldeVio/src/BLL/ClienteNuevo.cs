/*
 * Manages tbl_vtn_ClienteNuevo rows: listing, lookup by numeric id or by document plus mobile user
 * id, and insert, update and delete for single rows or whole lists. Single-row methods each open
 * and dispose their own ist_ralnenoEntities context. The list overloads wrap their work in a
 * TransactionScope, so the batch either commits entirely or, if any item throws, rolls back every
 * row already saved. Exceptions are logged through RalroVex and become null or false results.
 */
using System;
using System.Collections.Generic;
using MeldeVio.EDMX;
using System.Linq;
using System.Transactions;

namespace MeldeVio.BLL
{
    public class ClienteNuevo
    {
        private Log.RalroVex log = new Log.RalroVex();

        public List<tbl_vtn_ClienteNuevo> SelectClienteNuevo()
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Reads the full table with no filter; an empty table returns an empty list.
                    var dataResult = contax.tbl_vtn_ClienteNuevo.Select(cn => cn).ToList();
                    if (dataResult != null)
                    {
                        return dataResult;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Cliente Nuevo");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteNuevo - Método: SelectRol - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public tbl_vtn_ClienteNuevo SelectClienteNuevo(int idClienteNuevo)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Returns null both when no row has this id and when the query fails.
                    var dataResult = contax.tbl_vtn_ClienteNuevo.Where(cn => cn.Id == idClienteNuevo).FirstOrDefault();
                    if (dataResult != null)
                    {
                        return dataResult;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla cliente nuevo para el id: " + idClienteNuevo + "");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteNuevo - Método: SelectClienteNuevo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public tbl_vtn_ClienteNuevo SelectClienteNuevoWebApi(string documento, string IdUsuarioMovil)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Both fields must match exactly, so the same document stored under another
                    // mobile user id is not found. If several rows match, the first one returned
                    // wins.
                    var dataResult = contax.tbl_vtn_ClienteNuevo.Where(cn => cn.Documento == documento && cn.IdUsuarioMovil == IdUsuarioMovil).FirstOrDefault();
                    if (dataResult != null)
                    {
                        return dataResult;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla cliente nuevo para el docuemnto: " + documento + " y idUsuarioMovil: " + IdUsuarioMovil + "");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteNuevo - Método: SelectClienteNuevo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public bool InsertClienteNuevo(tbl_vtn_ClienteNuevo clienteNuevo)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Adds and saves one row; any exception, such as a constraint violation, is
                    // logged and yields false.
                    contax.tbl_vtn_ClienteNuevo.Add(clienteNuevo);
                    contax.SaveChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteNuevo - Método: InsertClienteNuevo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool DeleteClienteNuevo(tbl_vtn_ClienteNuevo clienteNuevo)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Deletes by key only; a key with no matching row makes SaveChanges throw, so
                    // the method returns false.
                    contax.tbl_vtn_ClienteNuevo.Attach(clienteNuevo);
                    contax.tbl_vtn_ClienteNuevo.Remove(clienteNuevo);
                    contax.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteNuevo - Método: DeleteClienteNuevo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool UpdateClienteNuevo(tbl_vtn_ClienteNuevo clienteNuevo)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Every mapped column is overwritten from the passed object, not only the
                    // fields the caller changed.
                    contax.tbl_vtn_ClienteNuevo.Attach(clienteNuevo);
                    contax.Entry(clienteNuevo).State = System.Data.Entity.EntityState.Modified;
                    contax.SaveChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteNuevo - Método: UpdateClienteNuevo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool InsertClienteNuevo(List<tbl_vtn_ClienteNuevo> clienteNuevo)
        {
            try
            {
                // The scope becomes the ambient transaction that the context's connection enlists
                // in. By default it runs serializable with a one-minute timeout, so a batch that
                // runs longer is aborted and rolled back.
                using (var dbContextTransaction = new TransactionScope())
                {
                    using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                    {
                        // Each item is saved on its own, so rows reach the database one at a time,
                        // yet none persist unless Complete runs. An empty list commits nothing and
                        // returns true. A null list throws, is logged, and returns false.
                        foreach (var item in clienteNuevo)
                        {
                            contax.tbl_vtn_ClienteNuevo.Add(item);
                            contax.SaveChanges();
                        }
                        // Complete only marks the scope for commit; the commit itself happens when
                        // the scope is disposed at the end of the using block.
                        dbContextTransaction.Complete();

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteNuevo - Método: InsertClienteNuevo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool UpdateClienteNuevo(List<tbl_vtn_ClienteNuevo> clienteNuevo)
        {
            try
            {
                using (var dbContextTransaction = new TransactionScope())
                {
                    // A new context per item keeps each attach separate, so two items with the
                    // same key do not clash inside one context. All of these contexts enlist in
                    // the same scope, so the batch still commits or rolls back as a whole.
                    foreach (var item in clienteNuevo)
                    {
                        using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                        {
                            contax.tbl_vtn_ClienteNuevo.Attach(item);
                            contax.Entry(item).State = System.Data.Entity.EntityState.Modified;
                            contax.SaveChanges();
                        }
                    }
                    // Reached only after every item saved. If any SaveChanges throws, this line is
                    // skipped and disposing the scope undoes all earlier updates.
                    dbContextTransaction.Complete();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ClienteNuevo - Método: UpdateClienteNuevo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
