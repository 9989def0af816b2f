/*
 * Inserts a batch of tbl_vtn_NovedadNuevo rows as one unit inside a TransactionScope. Rows are
 * saved one by one, but the work commits only if all of them succeed. An empty list returns true
 * without writing. Any exception, including a null list, is logged and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MeldeVio.EDMX;
namespace MeldeVio.BLL
{
    public class NovedadNuevo
    {
        private BLL.Log.RalroVex log = new BLL.Log.RalroVex();
        public bool InsertNovedadNuevo(List<tbl_vtn_NovedadNuevo> novedadNuevo)
        {
            try
            {
                using (System.Transactions.TransactionScope transaccion = new System.Transactions.TransactionScope())
                {
                    using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                    {
                        foreach (var nove in novedadNuevo)
                        {
                            ctx.tbl_vtn_NovedadNuevo.Add(nove);
                            // Saving inside the scope enlists each insert in the same transaction,
                            // so a later failure undoes the earlier rows too.
                            ctx.SaveChanges();
                        }
                        
                    }
                    // Without this call, disposing the scope rolls back every insert made in the
                    // loop.
                    transaccion.Complete();
                    return true;
                }
            }

            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadNuevo - Método: InsertNovedadNuevo - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }


}
