/*
 * Writes the Consecutivo value of each mobile user listed in a batch of ConsecutivoBD items. Each
 * item is matched to a tbl_vtn_UsuarioMovil row by its usuario field. The row's Consecutivo is
 * overwritten and saved. All saves share one TransactionScope, so the batch is applied completely
 * or not at all, and the result is true only when the transaction was completed.
 */
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using MeldeVio.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace MeldeVio.BLL
{
    public class Consecutivo
    {
        private RalroVex log = new RalroVex();
        /// <summary>
        /// Metodo que actualiza el consecutivo
        /// </summary>
        /// <param name="consecutivoList"></param>
        /// <returns></returns>
        public bool UpdateConsecutivo(List<ConsecutivoBD> consecutivoList)
        {
            // A null list returns false directly, without opening a transaction and without
            // writing to the log.
            if (consecutivoList != null)
            {
                try
                {
                    using (TransactionScope scope = new TransactionScope())
                    {
                        using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                        {
                            foreach (ConsecutivoBD item in consecutivoList)
                            {
                                // The user is matched by the Usuario column; if several rows
                                // match, only one of them is updated.
                                tbl_vtn_UsuarioMovil usuarioMovil = db.tbl_vtn_UsuarioMovil.Where(um => um.Usuario == item.usuario).FirstOrDefault();
                                usuarioMovil.Consecutivo = item.consecutivo;
                                db.tbl_vtn_UsuarioMovil.Attach(usuarioMovil);
                                db.Entry(usuarioMovil).State = System.Data.Entity.EntityState.Modified;
                                // Saving once per item is still atomic, because each save enlists
                                // in the surrounding transaction scope.
                                db.SaveChanges();
                            }
                        }
                        // Any exception in the loop skips Complete, so disposing the scope rolls
                        // back the saves already made for earlier items.
                        scope.Complete();
                        return true;
                    }
                }
                catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio.BLL - Clase: Consecutivo - Método: UpdateConsecutivo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
            }
            // Reached for a null list or after a logged exception.
            return false;
        }

    }
}
