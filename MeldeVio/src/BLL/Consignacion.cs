/*
 * Inserts a batch of tbl_vtn_Consignacion rows in one TransactionScope, saving after each Add. One
 * failure rolls back the whole batch, logs the error and returns false.
 */
using System;
using System.Collections.Generic;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System.Transactions;

namespace MeldeVio.BLL
{
    public class Consignacion
    {
        
        private RalroVex log = new RalroVex();

        public bool InsertConsignacion(List<tbl_vtn_Consignacion> consignacion)
        {
            try
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                    {
                        foreach (tbl_vtn_Consignacion cons in consignacion)
                        {
                            db.tbl_vtn_Consignacion.Add(cons);
                            // Each SaveChanges runs inside the ambient transaction, so rows
                            // already inserted are undone if a later one fails.
                            db.SaveChanges();
                        }
                        // An empty list still completes the scope and returns true with nothing
                        // written.
                        scope.Complete();
                        return true;

                    }
                }
            }
            catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio - Clase: Consignacion - Método: InsertConsignacion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
            // Also returned when the list is null, because the foreach throws inside the try.
            return false;
        }
    }
}
