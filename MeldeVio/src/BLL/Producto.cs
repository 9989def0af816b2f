/*
 * Gives the program list, lookup, insert, update and delete for products through Entity Framework.
 * Each method catches every exception thrown by its data work and passes a message with the class,
 * method and inner exception to log.InsertRalroVex. It then answers null or false instead of
 * throwing, so callers must check the result. The methods share no context and may be called in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    /// <summary>
    /// Data access for tbl_vtn_Producto. Each call uses its own short-lived context, so the entities it
    /// returns are detached.
    /// </summary>
    public class Producto
    {
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Loads the whole table in one query. An empty table gives an empty list, while null means
        /// the query failed.
        /// </summary>
        public List<tbl_vtn_Producto> SelectProducto()
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    return ctx.tbl_vtn_Producto.ToList();
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Producto - Método: SelectProducto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Returns the first row whose IdProducto equals the argument. Null comes back when nothing
        /// matches, after a not-found message is logged, and also when the query fails, so the
        /// result cannot tell the two cases apart.
        /// </summary>
        public tbl_vtn_Producto SelectProducto(string IdProducto)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    tbl_vtn_Producto item = ctx.tbl_vtn_Producto.Where(p => p.IdProducto == IdProducto).FirstOrDefault();
                    if (item != null)
                        return item;
                    log.InsertRalroVex("No se encuentran registro en la tabla tbl_vtn_Producto para el id: " + IdProducto);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Producto - Método: SelectProducto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Marks item, and any new entities reachable from it, as added. True means SaveChanges
        /// stored them. A row the database refuses, such as one with a duplicate key, makes
        /// SaveChanges throw, and the method returns false.
        /// </summary>
        public bool InsertProducto(tbl_vtn_Producto item)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_Producto.Add(item);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Producto - Método: InsertProducto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Attaching and then marking the entry Modified writes every mapped column from item, so
        /// properties left null overwrite the stored values. If no row has item's key, SaveChanges
        /// affects nothing, Entity Framework throws and the method returns false.
        /// </summary>
        public bool UpdateProducto(tbl_vtn_Producto item)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_Producto.Attach(item);
                    ctx.Entry(item).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Producto - Método: UpdateProducto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Attach needs only item's key to be set, and Remove turns the attached entry into a
        /// delete. A key with no row, or a delete the database refuses, ends in false.
        /// </summary>
        public bool DeleteProducto(tbl_vtn_Producto item)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_Producto.Attach(item);
                    ctx.tbl_vtn_Producto.Remove(item);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Producto - Método: DeleteProducto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
