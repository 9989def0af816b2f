/*
 * Reads summary data for one mobile user over a date range from the ist_ralnenoEntities context: a
 * single row from the database function fnGetDevolucionResumenVtn5, narrowed by four further ids,
 * and a list of rows from the vw_vtn_ResumenGestion view. Each method uses its own context, logs
 * any exception through RalroVex and returns null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class Resumen
    {
        private RalroVex log = new RalroVex();

        public fnGetDevolucionResumenVtn5_Result SelectDevolucionResumen5(DateTime fechaDesde, DateTime fechaHasta, string idUsuarioMovil,
            string idGrupoVenta, string idOficinaVenta, string idOrganizacionVenta, string idZonaVenta)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // The function takes the user id first and the two dates after it, an order
                    // different from this method's parameters; only the first result row is kept
                    // and any others are dropped.
                    fnGetDevolucionResumenVtn5_Result devolucion = data.fnGetDevolucionResumenVtn5(idUsuarioMovil, fechaDesde, fechaHasta, idGrupoVenta, idOficinaVenta, idOrganizacionVenta, idZonaVenta).Select(cd => cd).FirstOrDefault();
                    if (devolucion != null) return devolucion;
                    // Reached only when the function returned no row; all seven inputs are logged
                    // so the call can be repeated by hand.
                    log.InsertRalroVex("No se encuentran registro en la funcion fnGetDevolucionResumenVtn5 para los id:" + fechaDesde + " - " + fechaHasta + " - " + idUsuarioMovil + " - " + idGrupoVenta + " - " + idOficinaVenta + " - " + idOrganizacionVenta + " - " + idZonaVenta);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Resumen - Método: SelectDevolucionResumen5 - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public List<vw_vtn_ResumenGestion> SelectResumen(DateTime fechaDesde, DateTime fechaHasta, string idUsuarioMovil)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // Both date bounds are inclusive, so a row whose Fecha equals fechaHasta is
                    // kept; the filter runs in the database, and a range with no matching rows
                    // gives an empty list.
                    List<vw_vtn_ResumenGestion> resumenGestion = data.vw_vtn_ResumenGestion.Where(rg => rg.Fecha >= fechaDesde && rg.Fecha <= fechaHasta && rg.IdUsuarioMovil == idUsuarioMovil).ToList();
                    if (resumenGestion != null) return resumenGestion;
                    log.InsertRalroVex("No se encuentran registro en la funcion fnGetDevolucionResumenVtn5 para los id:" + fechaDesde + " - " + fechaHasta + " - " + idUsuarioMovil);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Resumen - Método: SelectDevolucionResumen5 - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
    }
}
