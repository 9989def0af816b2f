/*
 * Reads rows of tbl_vtn_SoporteImpresion, all of them or one by integer Id, and inserts a batch of
 * them as one unit. The batch insert runs inside a TransactionScope so that the separate
 * SaveChanges calls either all persist or are all rolled back. As elsewhere, each method uses its
 * own ist_ralnenoEntities context, logs any exception through RalroVex and returns null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class SoporteImpresion
    {
        /// <summary>
        /// Logger used by all three methods for not-found notices and exception text.
        /// </summary>
        private RalroVex log = new RalroVex();

        public List<tbl_vtn_SoporteImpresion> SelectSoporteImpresion()
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // Loads the full table; no rows gives an empty list.
                    List<tbl_vtn_SoporteImpresion> soporteImpresion = data.tbl_vtn_SoporteImpresion.Select(si => si).ToList();
                    if (soporteImpresion != null) return soporteImpresion;
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla soporteImpresion");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: SoporteImpresion - Método: SelectSoporteImpresion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
        public tbl_vtn_SoporteImpresion SelectSoporteImpresion(int IdSoporteImpresion)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // Matches on Id; FirstOrDefault gives null when the id is absent, which is
                    // logged before null is returned.
                    tbl_vtn_SoporteImpresion soporteImpresion = data.tbl_vtn_SoporteImpresion.Where(mm => mm.Id == IdSoporteImpresion).FirstOrDefault();
                    if (soporteImpresion != null) return soporteImpresion;
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Soporte Impresion para el id: " + IdSoporteImpresion);
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: SoporteImpresion - Método: SelectSoporteImpresion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public bool InsertSoporteImpresion(List<tbl_vtn_SoporteImpresion> soportesImpresion)
        {
            try
            {
                // The scope is opened before the context so the context's connection enlists in
                // this ambient transaction and every insert below belongs to it.
                using (TransactionScope trx = new TransactionScope())
                {
                    using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                    {
                        foreach (var soporteImpresion in soportesImpresion)
                        {
                            data.tbl_vtn_SoporteImpresion.Add(soporteImpresion);
                            // Saving inside the loop sends one INSERT per item; for three items
                            // that is three round trips, and if the third fails the first two are
                            // still undone because the scope is never completed.
                            data.SaveChanges();
                        }
                    }
                    // Complete is reached only after every item saved; leaving the scope without
                    // it, as when an exception jumps to the catch, rolls back the whole batch. An
                    // empty list skips the loop and still returns true, while a null list throws
                    // in foreach and returns false.
                    trx.Complete();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: SoporteImpresion - Método: InsertSoporteImpresion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
