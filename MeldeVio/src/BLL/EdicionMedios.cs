/*
 * Looks up one EdicionMedios row by its id in a short-lived ist_ralnenoEntities context, returning
 * the entity or null and passing any failure text to RalroVex instead of throwing.
 */
#region

using System;
using System.Data;
using System.Linq;

#endregion

namespace MeldeVio.BLL
{
    public class EdicionMedios
    {
        public EDMX.tbl_vtn_EdicionMedios SelectEdicionMedios(string IdEdicionMedios)
        {
            // First throws when no row matches the id, so an unknown id lands in the catch block,
            // is logged with its message and inner exception, and the method returns null.
            try
            {
                using (var db = new EDMX.ist_ralnenoEntities())
                {
                    // Creating my query:
                    EDMX.tbl_vtn_EdicionMedios em = db.tbl_vtn_EdicionMedios.Where(dnc => dnc.IdEdicionMedios == IdEdicionMedios).First();

                    // Evaluating if we have result:
                    if (em != null)
                    {
                        return em;
                    }

                    log.InsertRalroVex("No se encuentran registros en la tabla EdicionMedios");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: EdicionMedios - Método: SelectEdicionMedios - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        private Log.RalroVex log = new Log.RalroVex();
    }
}
