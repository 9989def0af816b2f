/*
 * Inserts a batch of tbl_vtn_NoGestion rows as one unit inside a TransactionScope. Each row is
 * saved as it is added, but nothing commits unless every save succeeds. An empty list commits
 * nothing and returns true. Any exception, including a null list, is logged and gives false.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MeldeVio.EDMX;
namespace MeldeVio.BLL
{
    public class NoGestion
    {
        private BLL.Log.RalroVex log = new BLL.Log.RalroVex();
        public bool InsertNoGestion(List<tbl_vtn_NoGestion> noGestion)
        {
            try
            {
                using (System.Transactions.TransactionScope transaccion = new System.Transactions.TransactionScope())
                {
                    using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                    {
                        foreach (var noge in noGestion)
                        {
                            ctx.tbl_vtn_NoGestion.Add(noge);
                            // Each SaveChanges runs inside the ambient transaction, so the rows
                            // saved before a failure are rolled back when the scope is disposed
                            // without Complete.
                            ctx.SaveChanges();
                        }
                        
                    }
                    // Complete is reached only after every row is saved. Leaving the scope without
                    // it rolls the whole batch back.
                    transaccion.Complete();
                    return true;
                }
            }

            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NoGestion - Método: InsertNoGestion - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }


}
