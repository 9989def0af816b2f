/*
 * Provides read, insert, delete and update operations on the tbl_vtn_Almacen table through
 * short-lived contexts, one per call. Reads return entities that are detached once their context
 * is disposed. Writes take such detached objects back by attaching them to a fresh context. Every
 * method logs exceptions through RalroVex and signals failure with null or false instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.EDMX;
using MeldeVio.BLL.Log;

namespace MeldeVio.BLL
{
    public class Almacen
    {
        /// <summary>
        /// Logger used by every method's catch block.
        /// </summary>
        RalroVex log = new RalroVex();

        /// <summary>
        /// Loads the whole table. An empty table gives an empty list, not null; null comes back
        /// only when the query throws.
        /// </summary>
        public List<tbl_vtn_Almacen> SelectAlmacen()
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    List<tbl_vtn_Almacen> almacen = ctx.tbl_vtn_Almacen.Select(cd => cd).ToList();

                    if (almacen != null)
                        return almacen;
                    else
                        log.InsertRalroVex("No se encuentran registro en la tabla Almacen");

                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Almacen - Método: SelectAlmacen - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        public List<tbl_vtn_Almacen> SelectAlmacenPorCentroDistribucion(string IdCentroDistribucion)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // Filters on IdCentroDistribucion by exact match; an unknown centre yields an
                    // empty list.
                    List<tbl_vtn_Almacen> almacen = ctx.tbl_vtn_Almacen.Where(c=>c.IdCentroDistribucion==IdCentroDistribucion).ToList();

                    if (almacen != null)
                        return almacen;
                    else
                        log.InsertRalroVex("No se encuentran registros en la tabla Almacen");
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Almacen - Método: SelectAlmacenPorCentroDistribucion - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }


        /// <summary>
        /// Returns the first warehouse whose IdAlmacen equals the argument. It returns null after
        /// logging the id when none matches, or after an error.
        /// </summary>
        public tbl_vtn_Almacen SelectAlmacen(string idAlmacen)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    tbl_vtn_Almacen almacen = ctx.tbl_vtn_Almacen.Where(cd => cd.IdAlmacen == idAlmacen).FirstOrDefault();

                    if (almacen != null)
                        return almacen;
                    else
                        log.InsertRalroVex("No se encuentran registro en la tabla Almacen para el id: " + idAlmacen);

                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Almacen - Método: SelectAlmacen - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        public bool InsertAlmacen(tbl_vtn_Almacen almacen)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // Add marks the object and anything reachable from it as new, so SaveChanges
                    // inserts them; a key or constraint violation makes SaveChanges throw and the
                    // method return false.
                    ctx.tbl_vtn_Almacen.Add(almacen);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Almacen - Método: InsertAlmacen - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        public bool DeleteAlmacen(tbl_vtn_Almacen almacen)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // The object must carry the key of an existing row: Attach makes the context
                    // track it as unchanged so Remove can turn that into a delete by key. If no
                    // row is deleted, EF reports a concurrency error, which is caught and returned
                    // as false.
                    ctx.tbl_vtn_Almacen.Attach(almacen);
                    ctx.tbl_vtn_Almacen.Remove(almacen);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Almacen - Método: DeleteAlmacen - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        public bool UpdateAlmacen(tbl_vtn_Almacen almacen)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_Almacen.Attach(almacen);
                    // Setting Modified flags every scalar property, so all columns are overwritten
                    // with the object's current values, including null or default ones the caller
                    // never set.
                    ctx.Entry(almacen).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Almacen - Método: UpdateAlmacen - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }
    }
}
