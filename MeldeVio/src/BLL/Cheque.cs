/*
 * Inserts one cheque row through a short-lived ist_ralnenoEntities context, returning true once
 * SaveChanges succeeds and turning any exception into a RalroVex log entry and false.
 */
using System;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class Cheque
    {
        private Log.RalroVex log = new Log.RalroVex();

        public bool InsertCheque(tbl_vtn_Cheque cheque)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    contax.tbl_vtn_Cheque.Add(cheque);
                    contax.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Cheque - Método: InsertCheque - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
