/*
 * Provides list, lookup, insert, update and delete for publications through Entity Framework. Each
 * method catches every exception from its data work and logs the class, method, message and inner
 * exception through log.InsertRalroVex. It then returns null or false, so a caller sees failure
 * only through the result. No state is shared between calls apart from the log field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    /// <summary>
    /// Data access for tbl_vtn_Publicacion. Each call uses its own short-lived context, so the entities it
    /// returns are detached.
    /// </summary>
    public class Publicacion
    {
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Reads every row in one query. No rows give an empty list, and null only marks a caught
        /// exception.
        /// </summary>
        public List<tbl_vtn_Publicacion> SelectPublicacion()
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    return ctx.tbl_vtn_Publicacion.ToList();
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Publicacion - Método: SelectPublicacion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Matches on IdPublicacion and takes the first hit. A missing id logs a not-found message
        /// and returns null, which is the same answer an exception gives.
        /// </summary>
        public tbl_vtn_Publicacion SelectPublicacion(string IdPublicacion)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    tbl_vtn_Publicacion item = ctx.tbl_vtn_Publicacion.Where(p => p.IdPublicacion == IdPublicacion).FirstOrDefault();
                    if (item != null)
                        return item;
                    log.InsertRalroVex("No se encuentran registro en la tabla tbl_vtn_Publicacion para el id: " + IdPublicacion);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Publicacion - Método: SelectPublicacion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Add marks item and any untracked entities reachable from it as added, so related objects
        /// set on it are inserted too. The method returns true only after SaveChanges succeeds.
        /// </summary>
        public bool InsertPublicacion(tbl_vtn_Publicacion item)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_Publicacion.Add(item);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Publicacion - Método: InsertPublicacion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// The Modified state makes SaveChanges update every mapped column from item, not just the
        /// changed ones. An item whose key matches no row makes Entity Framework throw, and the
        /// method returns false.
        /// </summary>
        public bool UpdatePublicacion(tbl_vtn_Publicacion item)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_Publicacion.Attach(item);
                    ctx.Entry(item).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Publicacion - Método: UpdatePublicacion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Only the key needs to be set for Attach and Remove to issue the delete. A missing row or
        /// a refused delete leads to false.
        /// </summary>
        public bool DeletePublicacion(tbl_vtn_Publicacion item)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_Publicacion.Attach(item);
                    ctx.tbl_vtn_Publicacion.Remove(item);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Publicacion - Método: DeletePublicacion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
