/*
 * Reads and writes rows of tbl_vtn_OficinaVentas through the ist_ralnenoEntities context, and
 * every method opens its own context, so no tracked state is shared between calls. Each method
 * catches every exception and sends the method name, the message and the inner exception text to
 * the shared log field. Failure then comes back to the caller as null or false instead of a thrown
 * exception. Objects returned by the select methods are no longer tracked once their context is
 * disposed, which is why the update and delete methods attach the object they receive before
 * saving.
 */
using System;
using System.Collections.Generic;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System.Linq;

namespace MeldeVio.BLL
{
   public class OficinaVenta
    {
        private RalroVex log = new RalroVex();
        public List<tbl_vtn_OficinaVentas> SelectOficinaVenta()
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    // ToList runs the query at once, before the context is disposed. For an empty
                    // table it returns an empty list, so null reaches the caller only after a
                    // caught exception.
                    var query = (ctx.tbl_vtn_OficinaVentas.Select(ov=> ov)).ToList();
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla OficinaVentas");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: OficinaVenta - Método: SelectOficinaVenta - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
        public tbl_vtn_OficinaVentas SelectOficinaVenta(string idOficinaVenta)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    // Matches on IdOficinaVentas as a string. With no match FirstOrDefault gives
                    // null, the id is logged and the method returns null, the same result a caught
                    // error produces.
                    var query = ctx.tbl_vtn_OficinaVentas.Where(ov=> ov.IdOficinaVentas == idOficinaVenta).FirstOrDefault();
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla OficinaVentas para el id: " + idOficinaVenta );
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: OficinaVenta - Método: SelectOficinaVenta - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
        public bool InsertOficinaVenta(tbl_vtn_OficinaVentas oficinaVenta)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_OficinaVentas.Add(oficinaVenta);
                    // A duplicate key or a broken constraint throws here, is logged, and the
                    // method returns false.
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: OficinaVenta - Método: InsertOficinaVenta - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool DeleteOficinaVenta(tbl_vtn_OficinaVentas oficinaVenta)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    // Attach followed by Remove deletes by key alone, so only the key of
                    // oficinaVenta needs to be set. If no row has that key, SaveChanges throws and
                    // the method returns false.
                    ctx.tbl_vtn_OficinaVentas.Attach(oficinaVenta);
                    ctx.tbl_vtn_OficinaVentas.Remove(oficinaVenta);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: OficinaVenta - Método: DeleteOficinaVenta - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
        public bool UpdateOficinaVenta(tbl_vtn_OficinaVentas oficinaVenta)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_OficinaVentas.Attach(oficinaVenta);
                    // Marking the entity Modified writes every mapped column from the object
                    // passed in, so any property the caller left unset overwrites the stored
                    // value.
                    ctx.Entry(oficinaVenta).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: OficinaVenta - Método: UpdateOficinaVenta - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
