/*
 * Inserts a batch of tbl_vtn_ControlAsistencia rows atomically. Each row is added and saved inside
 * one TransactionScope, and the scope is completed only after the context has been disposed. Any
 * exception rolls everything back, is logged with its inner exception appended directly, and gives
 * false.
 */
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;
using System.Transactions;

namespace MeldeVio.BLL
{
    public class ControlAsistencia
    {
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Metodo que inserta el control de asistencia
        /// </summary>
        /// <param name="controlAsistencia"></param>
        /// <returns></returns>
        public bool InsertCrontolAsistencia(List<tbl_vtn_ControlAsistencia> controlAsistencia)
        {
            try
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                    {
                        foreach (tbl_vtn_ControlAsistencia control in controlAsistencia)
                        {
                            db.tbl_vtn_ControlAsistencia.Add(control);
                            // Each save enlists in the ambient transaction, so nothing is final
                            // until Complete runs below.
                            db.SaveChanges();
                        }
                    }
                    // Complete is called after the context's using block has ended; the commit
                    // itself happens when the scope is disposed.
                    scope.Complete();
                    return true;
                }
            }
            catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio.BLL - Clase: ControlAsistencia - Método: InsertCrontolAsistencia - Error: " + ex.Message + "Inner: " + ex.InnerException); }
            // A null or failing batch ends here, and none of its rows are kept.
            return false;
        }
    }
}
