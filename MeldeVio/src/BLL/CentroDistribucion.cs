/*
 * Reads and writes rows of the tbl_vtn_CentroDistribucion set through the ist_ralnenoEntities
 * model. Every method opens its own context and disposes it before returning, so no
 * change-tracking state is shared between calls. Entities handed in are attached fresh each time.
 * Failures are not rethrown. Each catch writes the message and inner exception to the RalroVex
 * log, and the method then returns null for reads or false for writes.
 */
using System;
using System.Collections.Generic;
using MeldeVio.EDMX;
using System.Linq;

namespace MeldeVio.BLL
{
    public class CentroDistribucion
    {
        /// <summary>
        /// Used by every method of an instance to record lookup misses and caught exceptions.
        /// </summary>
        private Log.RalroVex log = new Log.RalroVex();

        public List<tbl_vtn_CentroDistribucion> SelectCentroDistribucion()
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Loads the whole table in one query with no filter or paging; an empty table
                    // yields an empty list, which is returned as is.
                    var dataResult = contax.tbl_vtn_CentroDistribucion.Select(cd => cd).ToList();
                    if (dataResult != null)
                    {
                        return dataResult;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla centro distribucion");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CentroDistribucion - Método: SelectCentroDistribucion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public tbl_vtn_CentroDistribucion SelectCentroDistribucion(string idCentroDistribucion)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Matches the key by string equality and takes the first row. A missing id
                    // gives null after a log entry, the same null a caught database error
                    // produces, so callers cannot tell the two apart.
                    var dataResult = contax.tbl_vtn_CentroDistribucion.Where(cd => cd.IdCentroDistribucion == idCentroDistribucion).FirstOrDefault();
                    if (dataResult != null)
                    {
                        return dataResult;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Canal Distribucion para el id: " + idCentroDistribucion + "");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CanalDistribucion - Método: SelectCanalDistribucion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public bool InsertCentroDistribucion(tbl_vtn_CentroDistribucion centroDistribucion)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Add marks the entity as new and SaveChanges issues the insert. A constraint
                    // violation such as a duplicate key surfaces as an exception and is turned
                    // into false.
                    contax.tbl_vtn_CentroDistribucion.Add(centroDistribucion);
                    contax.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CanalDistribucion - Método: InsertCentroDistribucion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool DeleteCentroDistribucion(tbl_vtn_CentroDistribucion centroDistribucion)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Attach registers the passed entity as unchanged so Remove can mark it
                    // deleted; only its key is needed to build the delete. If no row matches,
                    // SaveChanges affects zero rows and throws, so the method returns false.
                    contax.tbl_vtn_CentroDistribucion.Attach(centroDistribucion);
                    contax.tbl_vtn_CentroDistribucion.Remove(centroDistribucion);
                    contax.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CanalDistribucion - Método: DeleteCentroDistribucion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool UpdateCentroDistribucion(tbl_vtn_CentroDistribucion centroDistribucion)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Attaching and then forcing Modified makes SaveChanges write every mapped
                    // property from the passed object, not only changed ones. A partly filled
                    // entity therefore overwrites stored values with whatever it holds.
                    contax.tbl_vtn_CentroDistribucion.Attach(centroDistribucion);
                    contax.Entry(centroDistribucion).State = System.Data.Entity.EntityState.Modified;
                    contax.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CanalDistribucion - Método: UpdateCentroDistribucion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

    }
}
