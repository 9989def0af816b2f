/*
 * Gives read, insert, delete and update access to tbl_vtn_OrganizacionVentas, creating a fresh
 * ist_ralnenoEntities context inside each method and disposing it before returning. Nothing is
 * tracked across calls, and entities returned here are detached, so update and delete attach the
 * instance they are given. Any exception is caught and written through the log field, with the
 * class, the method, the message and the inner exception. The caller sees only null or false,
 * never the exception itself.
 */
using System;
using System.Collections.Generic;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System.Linq;

namespace MeldeVio.BLL
{
   public class OrganizacionVenta
    {
        private RalroVex log = new RalroVex();
        public List<tbl_vtn_OrganizacionVentas> SelectOrganizacionVenta()
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    // ToList materializes the rows while the context is still open. An empty table
                    // yields an empty list, so a null result means an exception was caught and
                    // logged.
                    var query = (ctx.tbl_vtn_OrganizacionVentas.Select(ov=> ov)).ToList();
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla Organizacion Ventas");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: OrganizacionVenta - Método: SelectOrganizacionVenta - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
        public tbl_vtn_OrganizacionVentas SelectOrganizacionVenta(string idOrganizacionVenta)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    // Compares IdOrganizacionVentas with the given string. FirstOrDefault returns
                    // null when nothing matches; that id is logged, and the caller gets the same
                    // null an error would give.
                    var query = ctx.tbl_vtn_OrganizacionVentas.Where(ov=> ov.IdOrganizacionVentas == idOrganizacionVenta).FirstOrDefault();
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla Organizacion Ventas para el id: " + idOrganizacionVenta );
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: OrganizacionVenta - Método: SelectOrganizacionVenta - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
        public bool InsertOrganizacionVenta(tbl_vtn_OrganizacionVentas organizacionVenta)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_OrganizacionVentas.Add(organizacionVenta);
                    // A key that already exists or a failed constraint makes SaveChanges throw,
                    // which is logged and ends in false.
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: OrganizacionVenta - Método: InsertOrganizacionVenta - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool DeleteOrganizacionVenta(tbl_vtn_OrganizacionVentas organizacionVenta)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    // The row is found only by the key of organizacionVenta, so other properties
                    // may be left empty. A key with no row makes SaveChanges throw, giving a
                    // logged false.
                    ctx.tbl_vtn_OrganizacionVentas.Attach(organizacionVenta);
                    ctx.tbl_vtn_OrganizacionVentas.Remove(organizacionVenta);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: OrganizacionVenta - Método: DeleteOrganizacionVenta - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
        public bool UpdateOrganizacionVenta(tbl_vtn_OrganizacionVentas organizacionVenta)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_OrganizacionVentas.Attach(organizacionVenta);
                    // State Modified sends every mapped property to the database, so the instance
                    // must hold the full record; defaults left in it replace the stored data.
                    ctx.Entry(organizacionVenta).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: OrganizacionVenta - Método: UpdateOrganizacionVenta - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
