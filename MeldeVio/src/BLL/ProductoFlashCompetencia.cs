/*
 * Reads and writes competitor flash products together with the set of sales offices linked to
 * each. Reads load the offices with Include in the same query, before the context is disposed, so
 * the returned products already hold them. Writes treat offices as existing rows and change only
 * which of them a product is linked to. Every exception from the data work is logged through
 * log.InsertRalroVex and turned into null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    /// <summary>
    /// Data access for competitor flash products and the sales offices each one applies to.
    /// </summary>
    public class ProductoFlashCompetencia
    {
        private RalroVex log = new RalroVex();

        /// <summary>
        /// An empty table gives an empty list, and null signals a failure.
        /// </summary>
        public List<tbl_vtn_ProdutoFlashCompetencia> SelectProdutoFlashCompetencia()
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    return ctx.tbl_vtn_ProdutoFlashCompetencia.Include("tbl_vtn_OficinaVentas").ToList();
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ProductoFlashCompetencia - Método: SelectProdutoFlashCompetencia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Looks a product up by Id together with its offices. It returns null when no product has
        /// that Id, after logging, and also on any error.
        /// </summary>
        public tbl_vtn_ProdutoFlashCompetencia SelectProdutoFlashCompetencia(int idProductoFlashCompetencia)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    var producto = ctx.tbl_vtn_ProdutoFlashCompetencia.Include("tbl_vtn_OficinaVentas").Where(p => p.Id == idProductoFlashCompetencia).FirstOrDefault();
                    if (producto != null)
                        return producto;
                    log.InsertRalroVex("No se encuentran registro en la tabla Producto Flash Competencia para el id: " + idProductoFlashCompetencia);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ProductoFlashCompetencia - Método: SelectProdutoFlashCompetencia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// The offices sent with the product are existing rows: attaching the graph before Add
        /// stores only the product and its links to them.
        /// </summary>
        public bool InsertProdutoFlashCompetencia(tbl_vtn_ProdutoFlashCompetencia producto)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_ProdutoFlashCompetencia.Attach(producto);
                    // Attach by itself would store nothing, because every entity it tracks starts
                    // unchanged. Add then switches only the product to added.
                    ctx.tbl_vtn_ProdutoFlashCompetencia.Add(producto);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ProductoFlashCompetencia - Método: InsertProdutoFlashCompetencia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Replaces the scalar fields and the offices of an existing product with those of the
        /// argument, loading each office through this context.
        /// </summary>
        public bool UpdateProdutoFlashCompetencia(tbl_vtn_ProdutoFlashCompetencia producto)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // Include loads the product's current office links so that Clear below can
                    // remove them. If no product has that Id, entidad is null and Entry throws, so
                    // the method logs the error and returns false.
                    var entidad = ctx.tbl_vtn_ProdutoFlashCompetencia.Include("tbl_vtn_OficinaVentas").Where(p => p.Id == producto.Id).FirstOrDefault();
                    // SetValues copies scalar properties matched by name and ignores navigation
                    // properties, which is why the offices are handled separately below.
                    ctx.Entry(entidad).CurrentValues.SetValues(producto);
                    // Clear removes the product's links to its offices, not the office rows
                    // themselves.
                    entidad.tbl_vtn_OficinaVentas.Clear();
                    foreach (tbl_vtn_OficinaVentas oficina in producto.tbl_vtn_OficinaVentas)
                    {
                        // Find fetches each office by IdOficinaVentas through this context, or
                        // takes one it already tracks. Only the ids of the argument's offices are
                        // used, so its detached office objects are never attached.
                        entidad.tbl_vtn_OficinaVentas.Add(ctx.tbl_vtn_OficinaVentas.Find(oficina.IdOficinaVentas));
                    }
                    // One SaveChanges writes the scalar changes and the link changes in a single
                    // transaction, so a failure leaves the product and its links as they were.
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ProductoFlashCompetencia - Método: UpdateProdutoFlashCompetencia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
