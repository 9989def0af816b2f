/*
 * Reads the mobile app version string from the first row of tbl_vtn_VersionMovil, returning an
 * empty string when the table has no rows or the query fails; both cases are logged through
 * RalroVex.
 */
using System;
using System.Linq;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class VersionApp
    {
        RalroVex log = new RalroVex();

        // SELECT
        public string SelectVersion()
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    //Obtenemos la informacion desde la base de datos
                    var query = context.tbl_vtn_VersionMovil.Select(cd => cd).FirstOrDefault();
                    // No ordering is applied, so with several rows the database decides which one
                    // comes first.
                    if (query != null)
                        return query.version;
                    log.InsertRalroVex("No se encuentran registro en la tabla Almacen");
                }
            }
            catch (Exception ex)
            {
                //Insertamos el error
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: VersionApp - Método: SelectVersion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return string.Empty;
        }
    }
}
