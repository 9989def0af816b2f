/*
 * Reads, inserts and updates margin records in tbl_vtn_MargenMicroaliado together with their nine
 * linked category collections, using the ist_ralnenoEntities Entity Framework context. Each public
 * method opens and disposes its own context, so the read methods load all nine collections eagerly
 * before the context goes away. Insertion first looks for an existing margin with the same start
 * and end dates whose categories already cover every id of the new margin, and saves only when
 * none does. Updates replace each linked collection with rows looked up again by key in the
 * updating context. Every public method catches its exceptions, writes them through the shared
 * RalroVex logger and reports failure as null or false instead of rethrowing.
 */
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace MeldeVio.BLL
{
    public class MargenMicroaliado
    {
        /// <summary>
        /// One logger per instance, shared by every catch block and by the not-found messages of
        /// the read methods.
        /// </summary>
        private RalroVex log = new RalroVex();
        /// <summary>
        /// Returns every margin with all nine category collections loaded, or null when the query
        /// throws; an empty table gives an empty list, not null.
        /// </summary>
        public List<tbl_vtn_MargenMicroaliado> SelectMargenMicroaliado()
        {
            List<tbl_vtn_MargenMicroaliado> datos = new List<tbl_vtn_MargenMicroaliado>();

            try
            {
                using (var context = new ist_ralnenoEntities())
                {
                    // Each Include names the navigation property as a string, so renaming a
                    // navigation in the model breaks this only at run time.
                    datos = context.tbl_vtn_MargenMicroaliado.Include("tbl_vtn_OrganizacionVentas").Include("tbl_vtn_CanalDistribucion")
                        .Include("tbl_vtn_Producto").Include("tbl_vtn_OficinaVentas").Include("tbl_vtn_Publicacion")
                        .Include("tbl_vtn_Cliente").Include("tbl_vtn_GrupoClientes").Include("tbl_vtn_ResponsablePago")
                        .Include("tbl_vtn_TipoDia").ToList();
                    if (datos != null)
                    {
                        return datos;
                    }
                    log.InsertRalroVex("No se encuentran registro en el sp microaliados");
                }
            }
            catch (Exception ex)
            {
                // Only the outer exception's message is logged, while the inner exception is
                // logged in full through ToString.
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: MargenMicroaliado" +
                    " - Método: SelectOrganizacionVenta - Error: " + ex.Message +
                    " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));

            }

            return null;
        }

        /// <summary>
        /// Saves the margin unless an existing margin with identical FechaInicio and FechaFin
        /// already covers it in every category, and returns true only when a row was saved; false
        /// means either that a covering margin was found or that an exception was logged.
        /// </summary>
        public bool InsertMargenMicroaliado(tbl_vtn_MargenMicroaliado margenMicroaliado)
        {
            bool duplicado = false;
            try
            {
                using (var context = new ist_ralnenoEntities())
                {
                    // Only the dates are filtered in the database, and category matching happens
                    // in memory below. AsNoTracking keeps these candidates and their included rows
                    // out of the context, so they cannot collide with the same rows when the new
                    // margin is attached below.
                    var queryMargenInicio = context.tbl_vtn_MargenMicroaliado.Include("tbl_vtn_OrganizacionVentas").AsNoTracking()
                        .Where(m => m.FechaFin == margenMicroaliado.FechaFin).Where(m => m.FechaInicio == margenMicroaliado.FechaInicio)
                        .ToList();
                    if(queryMargenInicio != null)
                    {
                        foreach(var margen in queryMargenInicio)
                        {
                            // This first category starts the chain with estado true, which resets
                            // the result for each candidate. If the candidate's collection is
                            // null, duplicado keeps false, either from its start value or from an
                            // earlier candidate (a true one would have ended the loop), so that
                            // candidate can never count as a duplicate.
                            if (margen.tbl_vtn_OrganizacionVentas != null)
                            {
                                // Worked example: new ids {1, 2} against candidate rows {1, 2, 3}
                                // give 2 matches out of 2, so the category counts as covered;
                                // against {1} only 1 of 2 match and it does not. An empty new
                                // collection gives 0 equal to 0 and counts as covered, and extra
                                // rows on the candidate never prevent a match.
                                var ids = margenMicroaliado.tbl_vtn_OrganizacionVentas
                                    .Select(ov => ov.IdOrganizacionVentas).ToList();
                                var entidad = margen.tbl_vtn_OrganizacionVentas
                                    .Where(ov => ids.Contains(ov.IdOrganizacionVentas)).ToList();
                                if (entidad != null)
                                {
                                    duplicado = ComparaLongitud(ids.Count(), entidad.Count(), true);
                                }
                            }
                            if (margen.tbl_vtn_CanalDistribucion != null)
                            {
                                var ids = margenMicroaliado.tbl_vtn_CanalDistribucion
                                    .Select(ov => ov.IdCanalDistribucion).ToList();
                                var entidad = margen.tbl_vtn_CanalDistribucion
                                    .Where(ov => ids.Contains(ov.IdCanalDistribucion)).ToList();
                                if (entidad != null)
                                {
                                    // The previous result is passed in as estado, so once any
                                    // category differs, duplicado stays false for the rest of this
                                    // margin.
                                    duplicado = ComparaLongitud(ids.Count(), entidad.Count(), duplicado);
                                }
                            }
                            if (margen.tbl_vtn_Producto != null)
                            {
                                var ids = margenMicroaliado.tbl_vtn_Producto
                                    .Select(ov => ov.IdProducto).ToList();
                                var entidad = margen.tbl_vtn_Producto
                                    .Where(ov => ids.Contains(ov.IdProducto)).ToList();
                                if (entidad != null)
                                {
                                    duplicado = ComparaLongitud(ids.Count(), entidad.Count(), duplicado);
                                }
                            }
                            if (margen.tbl_vtn_OficinaVentas != null)
                            {
                                var ids = margenMicroaliado.tbl_vtn_OficinaVentas
                                    .Select(ov => ov.IdOficinaVentas).ToList();
                                var entidad = margen.tbl_vtn_OficinaVentas
                                    .Where(ov => ids.Contains(ov.IdOficinaVentas)).ToList();
                                if (entidad != null)
                                {
                                    duplicado = ComparaLongitud(ids.Count(), entidad.Count(), duplicado);
                                }
                            }
                            if (margen.tbl_vtn_GrupoClientes != null)
                            {
                                var ids = margenMicroaliado.tbl_vtn_GrupoClientes
                                    .Select(ov => ov.IdGrupoClientes).ToList();
                                var entidad = margen.tbl_vtn_GrupoClientes
                                    .Where(ov => ids.Contains(ov.IdGrupoClientes)).ToList();
                                if (entidad != null)
                                {
                                    duplicado = ComparaLongitud(ids.Count(), entidad.Count(), duplicado);
                                }
                            }
                            if (margen.tbl_vtn_TipoDia != null)
                            {
                                var ids = margenMicroaliado.tbl_vtn_TipoDia
                                    .Select(ov => ov.IdTipoDia).ToList();
                                var entidad = margen.tbl_vtn_TipoDia
                                    .Where(ov => ids.Contains(ov.IdTipoDia)).ToList();
                                if (entidad != null)
                                {
                                    duplicado = ComparaLongitud(ids.Count(), entidad.Count(), duplicado);
                                }
                            }
                            if (margen.tbl_vtn_Publicacion != null)
                            {
                                var ids = margenMicroaliado.tbl_vtn_Publicacion
                                    .Select(ov => ov.IdPublicacion).ToList();
                                var entidad = margen.tbl_vtn_Publicacion
                                    .Where(ov => ids.Contains(ov.IdPublicacion)).ToList();
                                if (entidad != null)
                                {
                                    duplicado = ComparaLongitud(ids.Count(), entidad.Count(), duplicado);
                                }
                            }
                            if (margen.tbl_vtn_ResponsablePago != null)
                            {
                                // Payment responsibles are matched on their ResponsablePago value
                                // rather than on a field named as an id.
                                var ids = margenMicroaliado.tbl_vtn_ResponsablePago
                                    .Select(ov => ov.ResponsablePago).ToList();
                                var entidad = margen.tbl_vtn_ResponsablePago
                                    .Where(ov => ids.Contains(ov.ResponsablePago)).ToList();
                                if (entidad != null)
                                {
                                    duplicado = ComparaLongitud(ids.Count(), entidad.Count(), duplicado);
                                }
                            }
                            if (margen.tbl_vtn_Cliente != null)
                            {
                                // Clients are compared by DestinatarioMercancia here, while the
                                // update method looks them up by Id.
                                var ids = margenMicroaliado.tbl_vtn_Cliente
                                    .Select(ov => ov.DestinatarioMercancia).ToList();
                                var entidad = margen.tbl_vtn_Cliente
                                    .Where(ov => ids.Contains(ov.DestinatarioMercancia)).ToList();
                                if (entidad != null)
                                {
                                    duplicado = ComparaLongitud(ids.Count(), entidad.Count(), duplicado);
                                }
                            }
                            // The first candidate that matches in every category ends the search.
                            // Without the break, the next candidate would reset the result in its
                            // first category and could overwrite the true.
                            if (duplicado)
                            {
                                break;
                            }
                        }
                    }
                    // duplicado is false when there are no candidates with the same dates, or when
                    // every candidate differed in some category, and only then is the new margin
                    // saved.
                    if (!duplicado)
                    {
                        // Attach first registers the margin and the category rows it references as
                        // unchanged, and Add then marks the margin itself for insertion. As a
                        // result, the referenced rows are linked to the new margin rather than
                        // inserted again.
                        context.tbl_vtn_MargenMicroaliado.Attach(margenMicroaliado);
                        context.tbl_vtn_MargenMicroaliado.Add(margenMicroaliado);
                        context.SaveChanges();
                        return true;
                    }
                    return false;
                    
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: MargenMicroaliado" +
                " - Método: InsertMargenMicroaliado - Error: " + ex.Message +
                " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Returns true only when estado is already true and the two counts are equal, so a single
        /// false earlier in the chain makes every later call return false.
        /// </summary>
        private bool ComparaLongitud(int Ids, int entidades, bool estado)
        {
            if(Ids == entidades & estado == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the margin with the given Id and all nine collections, or null when no row has
        /// that Id (logged as not found) or when the query throws.
        /// </summary>
        public tbl_vtn_MargenMicroaliado SelectMargenMicroaliado(long Id)
        {

            try
            {
                using (var context = new ist_ralnenoEntities())
                {
                    tbl_vtn_MargenMicroaliado margenMicroaliado = context.tbl_vtn_MargenMicroaliado.Include("tbl_vtn_OrganizacionVentas").Include("tbl_vtn_CanalDistribucion")
                        .Include("tbl_vtn_Producto").Include("tbl_vtn_OficinaVentas").Include("tbl_vtn_Publicacion")
                        .Include("tbl_vtn_Cliente").Include("tbl_vtn_GrupoClientes").Include("tbl_vtn_ResponsablePago")
                        .Include("tbl_vtn_TipoDia").Where(mm => mm.Id == Id).FirstOrDefault();
                    if (margenMicroaliado != null)
                    {
                        return margenMicroaliado;
                    }
                    log.InsertRalroVex("No se encuentran registro en la tabla margen Microaliado para el id: " + Id);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: MargenMicroaliado" +
                    " - Método: SelectMargenMicroaliado - Error: " + ex.Message +
                    " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));

            }

            return null;
        }

        /// <summary>
        /// Overwrites the stored margin's Descuento, dates and all nine category sets with those of
        /// the argument, matched by its Id. It returns true after saving and false after logging
        /// any exception, and unlike insertion it makes no duplicate check.
        /// </summary>
        public bool UpdateMargenMicroaliado(tbl_vtn_MargenMicroaliado margenMicroaliado)
        {

            try
            {
                using (var context = new ist_ralnenoEntities())
                {
                    // The entity is loaded tracked with its collections, so clearing them below
                    // removes the existing links. If no row has the Id, entidad is null and the
                    // next assignment throws, which the catch turns into false.
                    var entidad = context.tbl_vtn_MargenMicroaliado.Include("tbl_vtn_OrganizacionVentas").Include("tbl_vtn_CanalDistribucion")
                        .Include("tbl_vtn_Producto").Include("tbl_vtn_OficinaVentas").Include("tbl_vtn_Publicacion")
                        .Include("tbl_vtn_Cliente").Include("tbl_vtn_GrupoClientes").Include("tbl_vtn_ResponsablePago")
                        .Include("tbl_vtn_TipoDia").Where(mm => mm.Id == margenMicroaliado.Id).FirstOrDefault();
                    
                    entidad.Descuento = margenMicroaliado.Descuento;
                    entidad.FechaInicio = margenMicroaliado.FechaInicio;
                    entidad.FechaFin = margenMicroaliado.FechaFin;

                    // Each collection is cleared and then refilled with rows fetched by key
                    // through Find on this context, so the links point at tracked entities rather
                    // than at the caller's objects. The argument's sets become the complete new
                    // sets, and an empty set removes every link of that category.
                    entidad.tbl_vtn_TipoDia.Clear();
                    foreach (var dia in margenMicroaliado.tbl_vtn_TipoDia)
                    {
                        entidad.tbl_vtn_TipoDia.Add(context.tbl_vtn_TipoDia.Find(dia.IdTipoDia));
                    }
                    
                    entidad.tbl_vtn_OrganizacionVentas.Clear();
                    foreach (var org in margenMicroaliado.tbl_vtn_OrganizacionVentas)
                    {
                        entidad.tbl_vtn_OrganizacionVentas.Add(context.tbl_vtn_OrganizacionVentas.Find(org.IdOrganizacionVentas));
                    }
                    
                    entidad.tbl_vtn_CanalDistribucion.Clear();
                    foreach (var can in margenMicroaliado.tbl_vtn_CanalDistribucion)
                    {
                        entidad.tbl_vtn_CanalDistribucion.Add(context.tbl_vtn_CanalDistribucion.Find(can.IdCanalDistribucion));
                    }
                    
                    entidad.tbl_vtn_Producto.Clear();
                    foreach (var pro in margenMicroaliado.tbl_vtn_Producto)
                    {
                        entidad.tbl_vtn_Producto.Add(context.tbl_vtn_Producto.Find(pro.IdProducto));
                    }
                    
                    entidad.tbl_vtn_OficinaVentas.Clear();
                    foreach (var ofici in margenMicroaliado.tbl_vtn_OficinaVentas)
                    {
                        entidad.tbl_vtn_OficinaVentas.Add(context.tbl_vtn_OficinaVentas.Find(ofici.IdOficinaVentas));
                    }
                    
                    entidad.tbl_vtn_Publicacion.Clear();
                    foreach (var pub in margenMicroaliado.tbl_vtn_Publicacion)
                    {
                        entidad.tbl_vtn_Publicacion.Add(context.tbl_vtn_Publicacion.Find(pub.IdPublicacion));
                    }
                    
                    entidad.tbl_vtn_Cliente.Clear();
                    foreach (var cli in margenMicroaliado.tbl_vtn_Cliente)
                    {
                        // Clients are found by Id here, not by DestinatarioMercancia as in the
                        // insert check.
                        entidad.tbl_vtn_Cliente.Add(context.tbl_vtn_Cliente.Find(cli.Id));
                    }
                    
                    entidad.tbl_vtn_GrupoClientes.Clear();
                    foreach (var gru in margenMicroaliado.tbl_vtn_GrupoClientes)
                    {
                        entidad.tbl_vtn_GrupoClientes.Add(context.tbl_vtn_GrupoClientes.Find(gru.IdGrupoClientes));
                    }
                        
                    entidad.tbl_vtn_ResponsablePago.Clear();
                    foreach (var res in margenMicroaliado.tbl_vtn_ResponsablePago)
                    {
                        entidad.tbl_vtn_ResponsablePago.Add(context.tbl_vtn_ResponsablePago.Find(res.ResponsablePago));
                    }

                    context.tbl_vtn_MargenMicroaliado.Attach(entidad);
                    // Setting the state to Modified marks every scalar property as changed, so all
                    // columns of the row are written, not only the three copied above.
                    context.Entry(entidad).State = System.Data.Entity.EntityState.Modified;
                    context.SaveChanges();
                    return true;
                    
                }
            }
            catch (Exception ex)
            {
                // Any failure ends here and the method returns false, including a missing row or a
                // null collection on the argument, since foreach over null throws.
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: MargenMicroaliado" +
                    " - Método: UpdateMargenMicroaliado - Error: " + ex.Message +
                    " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));

            }

            return false;
        }
    }
}
