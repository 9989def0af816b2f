/*
 * Keeps the tbl_vtn_CanalDistribucion table in step with callers through list and by-id reads plus
 * insert, delete and update of single entities. Each method opens its own context and disposes it
 * before returning. Entities passed in or handed out are therefore detached between calls, and
 * writes attach them to a new context. Failures are logged through RalroVex and become null or
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.EDMX;
using MeldeVio.BLL.Log;

namespace MeldeVio.BLL
{
    public class CanalDistribucion
    {
        RalroVex log = new RalroVex();

        /// <summary>
        /// Loads every channel; no rows gives an empty list rather than null.
        /// </summary>
        public List<tbl_vtn_CanalDistribucion> SelectCanalDistribucion()
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    List<tbl_vtn_CanalDistribucion> canalDistribucion = ctx.tbl_vtn_CanalDistribucion.Select(cd => cd).ToList();

                    if (canalDistribucion != null)
                        return canalDistribucion;
                    else
                        log.InsertRalroVex("No se encuentran registro en la tabla Canal Distribucion");
                    
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CanalDistribucion - Método: SelectCanalDistribucion - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        public tbl_vtn_CanalDistribucion SelectCanalDistribucion(string idCanalDistribucion)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // Matches IdCanalDistribucion exactly; on no match the id is logged and null
                    // returned, the same result as an exception.
                    tbl_vtn_CanalDistribucion canalDistribucion = ctx.tbl_vtn_CanalDistribucion.Where(cd => cd.IdCanalDistribucion == idCanalDistribucion).FirstOrDefault();

                    if (canalDistribucion != null)
                        return canalDistribucion;
                    else
                        log.InsertRalroVex("No se encuentran registro en la tabla Canal Distribucion para el id: " + idCanalDistribucion);

                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CanalDistribucion - Método: SelectCanalDistribucion - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        public bool InsertCanalDistribucion(tbl_vtn_CanalDistribucion canalDistribucion)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {                    
                    // SaveChanges inserts the row; a key or constraint violation throws and is
                    // reported as false after logging.
                    ctx.tbl_vtn_CanalDistribucion.Add(canalDistribucion);
                    ctx.SaveChanges();
                    return true;
                }                
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CanalDistribucion - Método: InsertCanalDistribucion - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));  
            }

            return false;
        }

        public bool DeleteCanalDistribucion(tbl_vtn_CanalDistribucion canalDistribucion)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {                                        
                    // Deletes by key: the passed object only needs its key set to an existing row,
                    // as Attach tracks it unchanged and Remove then marks it deleted. A key with
                    // no row makes SaveChanges throw, so the method returns false.
                    ctx.tbl_vtn_CanalDistribucion.Attach(canalDistribucion);
                    ctx.tbl_vtn_CanalDistribucion.Remove(canalDistribucion);
                    ctx.SaveChanges();                    
                    return true;
                }                
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CanalDistribucion - Método: DeleteCanalDistribucion - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        public bool UpdateCanalDistribucion(tbl_vtn_CanalDistribucion canalDistribucion)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {                                        
                    // All scalar properties are flagged modified, so the update writes every
                    // column from the passed object, not only those the caller changed.
                    ctx.tbl_vtn_CanalDistribucion.Attach(canalDistribucion);
                    ctx.Entry(canalDistribucion).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CanalDistribucion - Método: UpdateCanalDistribucion - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }        
    }
}
