/*
 * Reads the inventory view rows for one IdAlmacen and IdCentroDistribucion pair, logging failures
 * through RalroVex.
 */
namespace MeldeVio.BLL
{
    using MeldeVio.BLL.Log;
    using MeldeVio.EDMX;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Inventario
    {

        /// <summary>
        /// Metodo para traer el inventario de un usuario movil
        /// </summary>
        /// <param name="idAlmacen"></param>
        /// <param name="idCentroDistribucion"></param>
        /// <returns></returns>
        public List<vw_vtn_Inventarios> SelectInventario(string idAlmacen, string idCentroDistribucion)
        {
            try
            {
                // Either id null or empty skips the query and returns null without a log entry.
                if (!String.IsNullOrEmpty(idAlmacen) && !String.IsNullOrEmpty(idCentroDistribucion))
                {
                    using (ist_ralnenoEntities database = new ist_ralnenoEntities())
                    {
                        // Both filters must match; no matching rows gives an empty list, not null,
                        // so callers see null only for a missing id or a failed query.
                        List<vw_vtn_Inventarios> inventario = database.vw_vtn_Inventarios.Where(i => i.IdAlmacen == idAlmacen && i.IdCentroDistribucion == idCentroDistribucion).ToList();
                        if (inventario != null)
                        {
                            return inventario;
                        }
                        else
                            log.InsertRalroVex("No se encuentran registro en la tabla inventario para el idAlmacen: " + idAlmacen + " y  idCentroDistribucion: " + idCentroDistribucion);
                    }
                }

            }
            catch (Exception ex)
            {
                // Query errors are logged with the inner exception and end in the null return
                // below.
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Inventario - Método: SelectInventario - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
        /// <summary>
        /// Objeto para manejar el log de este objeto
        /// </summary>
        RalroVex log = new RalroVex();

    }
}
