/*
 * Saves lists of FlashVentaCompetencia or FlashVentaPropio entities, each list inside one
 * TransactionScope so that either every row in it is stored or none is. Both methods have the same
 * shape: add and save each entity in turn, complete the scope, and report the outcome as a bool
 * while logging any exception through RalroVex.
 */
#region

using System;
using System.Collections.Generic;
using System.Transactions;

#endregion

namespace MeldeVio.BLL
{
    public class FlashVenta
    {
        public bool InsertFlashVentaCompetencia(List<EDMX.tbl_vtn_FlashVentaCompetencia> flashVentaCompetencia)
        {
            try
            {
                // The scope is opened before the context so each SaveChanges in the loop enlists
                // in it; if any save throws, disposal without Complete rolls back the rows already
                // saved and the method returns false.
                using (var tran = new TransactionScope())
                using (var db = new EDMX.ist_ralnenoEntities())
                {
                    foreach (EDMX.tbl_vtn_FlashVentaCompetencia f in flashVentaCompetencia)
                    {
                        db.tbl_vtn_FlashVentaCompetencia.Add(f);
                        db.SaveChanges();
                    }
                    // An empty list skips the loop and still returns true, while a null list
                    // throws in foreach and returns false.
                    tran.Complete();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: flashVentaCompetencia - Método: InsertFlashVentaCompetencia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        public bool InsertFlashVentaPropio(List<EDMX.tbl_vtn_FlashVentaPropio> flashVentaPropio)
        {
            try
            {
                using (var tran = new TransactionScope())
                using (var db = new EDMX.ist_ralnenoEntities())
                {
                    foreach (EDMX.tbl_vtn_FlashVentaPropio f in flashVentaPropio)
                    {
                        db.tbl_vtn_FlashVentaPropio.Add(f);
                        db.SaveChanges();
                    }
                    tran.Complete();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: flashVentaCompetencia - Método: InsertFlashVentaPropio - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        private Log.RalroVex log = new Log.RalroVex();
    }
}
