/*
 * Reads and writes rows of tbl_vtn_TipoDia through the ist_ralnenoEntities context. Every method
 * creates its own context and disposes it before returning, so entities handed out are no longer
 * tracked, and entities passed in are attached to a fresh context. No method lets an exception
 * out: each catches it, sends the message and inner exception text to log.InsertRalroVex, and
 * returns null or false instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class TipoDia
    {
        #region Variables

        /// <summary>
        /// Shared by all methods of the instance; failures and missing rows are reported through it
        /// rather than thrown.
        /// </summary>
        private Log.RalroVex log = new Log.RalroVex();

        #endregion

        #region Métodos

        public List<tbl_vtn_TipoDia> SelectTipoDia()
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    // ToList runs the query before the context is disposed; an empty table yields
                    // an empty list, and null comes back only after an exception.
                    var lst = context.tbl_vtn_TipoDia.Select(td => td).ToList();

                    if (lst != null)
                    {
                        return lst;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla TipoDia");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: TipoDia - Método: SelectTipoDia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        public tbl_vtn_TipoDia SelectTipoDia(int idTipoDia)
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    // FirstOrDefault gives null when no row has this id, which leads to the logged
                    // message and a null result; an exception also ends in null, so callers cannot
                    // tell the two apart.
                    tbl_vtn_TipoDia _tipoDia = context.tbl_vtn_TipoDia.Where(p => p.IdTipoDia == idTipoDia).FirstOrDefault();

                    if (_tipoDia != null)
                    {
                        return _tipoDia;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla TipoDia para el id: " + idTipoDia);
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: TipoDia - Método: SelectTipoDia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        public bool InsertTipoDia(tbl_vtn_TipoDia tipoDia)
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    // Add marks the object as Added and SaveChanges issues the INSERT; a database
                    // error such as a duplicate key lands in the catch and gives false.
                    context.tbl_vtn_TipoDia.Add(tipoDia);
                    context.SaveChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: TipoDia - Método: InsertTipoDia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        public bool DeleteTipoDia(tbl_vtn_TipoDia tipoDia)
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    // The passed instance is not tracked by this new context, so it must be
                    // attached before Remove can mark it Deleted; the DELETE matches on its key,
                    // and when no row is affected EF raises a concurrency exception, which is
                    // caught and gives false.
                    context.tbl_vtn_TipoDia.Attach(tipoDia);
                    context.tbl_vtn_TipoDia.Remove(tipoDia);
                    context.SaveChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: TipoDia - Método: DeleteTipoDia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        public bool UpdateTipoDia(tbl_vtn_TipoDia tipoDia)
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    context.tbl_vtn_TipoDia.Attach(tipoDia);
                    // With the whole entry marked Modified, the UPDATE writes every mapped column
                    // from the passed object, so a property the caller left unset overwrites the
                    // stored value.
                    context.Entry(tipoDia).State = System.Data.Entity.EntityState.Modified;
                    context.SaveChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: TipoDia - Método: UpdateTipoDia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        #endregion
    }
}
