/*
 * Stores and reads GPS tracking points in tbl_vtn_Tracking, using one short-lived context per
 * call. SelectTracking returns one mobile user's points for a 24-hour window starting at fecha,
 * and InsertTracking adds a single point. Both log any exception through log.InsertRalroVex and
 * return null or false rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class Tracking
    {
        #region Variables

        private Log.RalroVex log = new Log.RalroVex();

        #endregion

        #region Métodos

        public List<tbl_vtn_Tracking> SelectTracking(string idUsuarioMovil, DateTime fecha)
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    // The end is exclusive, so fecha 00:00 gives 00:00 up to but not including
                    // 24:00 of that day, and a point stamped at the next midnight falls in one day.
                    DateTime fechaFin = fecha.AddHours(24);

                    // The filter runs in the database; coordinates are stored as text, so only the
                    // exact string "0" is excluded, and a fecha carrying a time such as 15:30
                    // gives a window up to 15:30 of the following day.
                    var lst = context.tbl_vtn_Tracking.Where(c => c.usuarioMovil == idUsuarioMovil
                        && c.Fecha >= fecha && c.Fecha < fechaFin && c.Latitud != "0" && c.Longitud != "0").ToList();

                    if (lst != null)
                    {
                        return lst;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Tracking para el UsuarioMovil: " + idUsuarioMovil);
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Tracking - Método: SelectTracking - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        public bool InsertTracking(tbl_vtn_Tracking tracking)
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    // Add then SaveChanges writes the point at once; a failure is logged and
                    // reported as false.
                    context.tbl_vtn_Tracking.Add(tracking);
                    context.SaveChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Tracking - Método: InsertTracking - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        #endregion
    }
}
