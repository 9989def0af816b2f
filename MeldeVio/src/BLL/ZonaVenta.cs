/*
 * Reads sales zones in a context opened and disposed on each call, either all of them or one by
 * its string key. Failures are logged through RalroVex and turned into a null result. The lookup
 * by key also logs when nothing matches, naming the key it searched for, before returning null.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class ZonaVenta
    {
        RalroVex log = new RalroVex();

        // SELECT
        public List<tbl_vtn_ZonaVentas> SelectZonaVenta()
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    //Obtenemos la informacion desde la base de datos
                    var query = context.tbl_vtn_ZonaVentas.Select(zv => zv).ToList();
                    // ToList returns an empty list when there are no zones, so null from this
                    // method means an exception was caught and logged.
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla ZonaVenta");
                }
            }
            catch (Exception ex)
            {
                //Insertamos el error
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ZonaVenta - Método: SelectZonaVenta - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        // SELECT X ID
        public tbl_vtn_ZonaVentas SelectZonaVenta(string IdZonaVenta)
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    //Obtenemos la informacion desde la base de datos
                    var query = context.tbl_vtn_ZonaVentas.Where(mm => mm.IdZonaVenta == IdZonaVenta).FirstOrDefault();
                    // FirstOrDefault gives null when no zone has this key; that case is logged
                    // with the key and null is returned.
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla Zona Ventas para el id: " + IdZonaVenta);
                }
            }
            catch (Exception ex)
            {
                //Insertamos el error
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ZonaVenta - Método: SelectZonaVenta - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
    }
}
