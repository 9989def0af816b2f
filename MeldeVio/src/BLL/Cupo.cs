/*
 * Applies quota rows reported by mobile devices to the database inside one transaction. Each
 * incoming row is matched to the first pending row with the same contract and edition identifiers,
 * gets the device-supplied fields copied onto it, and is saved at once. If anything throws, the
 * error goes to the shared logger and the method returns false.
 */
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace MeldeVio.BLL
{
    /// <summary>
    /// Quota rows sent back by devices are matched against pending rows on the server.
    /// </summary>
    public class Cupo
    {
        private RalroVex log = new RalroVex();
        /// <summary>
        /// Metoodo que actualiza los cupos
        /// </summary>
        /// <param name="cupo"></param>
        /// <returns></returns>
        public bool UpdateCupo(List<tbl_vtn_Cupos> cupo)
        {
            try
            {
                // Each SaveChanges below joins this ambient transaction, so nothing is committed
                // until Complete runs; leaving early disposes the scope and rolls back all earlier
                // saves in the batch.
                using (TransactionScope scope = new TransactionScope())
                {
                    using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                    {
                        foreach (tbl_vtn_Cupos item in cupo)
                        {

                            // Only rows with EnviadoServidor still null count as pending; rows
                            // already flagged are never matched again.
                            tbl_vtn_Cupos cup = db.tbl_vtn_Cupos.Where(c => c.Contrato == item.Contrato &&
                                                                                c.IdEdicionMedios == item.IdEdicionMedios &&
                                                                                c.EnviadoServidor == null).FirstOrDefault();
                            if (cup != null)
                            {
                                // Only these nine fields come from the device; other columns,
                                // EnviadoServidor included, keep the values loaded from the
                                // server.
                                cup.CantidadSugerida = item.CantidadSugerida;
                                cup.FechaInicioMovil = item.FechaInicioMovil;
                                cup.FechaFinMovil = item.FechaFinMovil;
                                cup.FechaAsignacionCupo = item.FechaAsignacionCupo;
                                cup.IdUsuarioMovil = item.IdUsuarioMovil;
                                cup.RecibidoMovil = item.RecibidoMovil;
                                cup.Latitud = item.Latitud;
                                cup.Longitud = item.Longitud;
                                cup.FechaRecepcionMovil = item.FechaRecepcionMovil;
                                db.tbl_vtn_Cupos.Attach(cup);
                                // Marking the entry Modified makes the update write every mapped
                                // column, not just the changed ones.
                                db.Entry(cup).State = System.Data.Entity.EntityState.Modified;
                                // Since EnviadoServidor is not set here, duplicate input items
                                // match the same row again and the last one wins.
                                db.SaveChanges();
                            }
                        }
                        // Unmatched items are skipped, and the call still returns true.
                        scope.Complete();
                        return true;
                    }
                }
            }
            catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio.BLL - Clase: Cupo - Método: InsertCupo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
            // Reached only after a logged exception, and by then the transaction has rolled back.
            return false;
        }


    }
}
