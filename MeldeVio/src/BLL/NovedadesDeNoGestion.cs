/*
 * Manages tbl_vtn_NovedadNoGestion rows, whose key IdNovedadNoGestion is a string holding an
 * integer. Reads, inserts, deletes and updates each use their own context, and exceptions are
 * logged instead of thrown. Both the full list and ObtenerIdNovedadNoGestion parse that key to
 * order rows numerically, so a key that is not an integer makes those calls fail.
 * ObtenerIdNovedadNoGestion returns the highest existing key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class NovedadesDeNoGestion
    {
        private BLL.Log.RalroVex log = new BLL.Log.RalroVex();
        public List<tbl_vtn_NovedadNoGestion> SelectNovedadNoGestion()
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    List<tbl_vtn_NovedadNoGestion>  novedades = ctx.tbl_vtn_NovedadNoGestion.Select(nng => nng).ToList();
                    if (novedades != null)
                    {
                        // Sorting runs in memory after ToList, using the parsed number. For
                        // example, keys "9", "10" and "2" come out as 2, 9, 10, rather than "10",
                        // "2", "9" as a string sort would give. A non-numeric key makes int.Parse
                        // throw, and the catch then returns null.
                        return novedades.OrderBy(n => int.Parse(n.IdNovedadNoGestion)).ToList();
                    }

                    log.InsertRalroVex("No se encuentran registro en la tabla Novedad de no gestion");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadesDeNoGestion - Método: SelectNovedadNoGestion - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public tbl_vtn_NovedadNoGestion SelectNovedadNoGestion(string idNovedadNoGestion)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // The comparison is on the string key, so "07" does not match a stored "7".
                    var noGestion = ctx.tbl_vtn_NovedadNoGestion.Where(nng => nng.IdNovedadNoGestion == idNovedadNoGestion).FirstOrDefault();
                    if (noGestion != null)
                    {
                        return noGestion;
                    }
                    // The log records the id that was looked up, and null is returned both for not
                    // found and for failure.
                    log.InsertRalroVex("No se encuentran registro en la tabla Novedad No Gestion para el id: " + idNovedadNoGestion);

                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadesDeNoGestion - Método: SelectNovedadNoGestion - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public bool InsertNovedadNoGestion(tbl_vtn_NovedadNoGestion NovedadNoGestion)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {

                    // Add marks the row as new, so SaveChanges inserts it with whatever key the
                    // caller supplied.
                    ctx.tbl_vtn_NovedadNoGestion.Add(NovedadNoGestion);
                    ctx.SaveChanges();
                    
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadesDeNoGestion - Método: InsertNovedadNoGestion - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool DeleteNovedadNoGestion(tbl_vtn_NovedadNoGestion NovedadNoGestion)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {

                    // Attach followed by Remove deletes by key without loading the row first. If
                    // no row has that key, the save throws, and the method logs it and returns
                    // false.
                    ctx.tbl_vtn_NovedadNoGestion.Attach(NovedadNoGestion);
                    ctx.tbl_vtn_NovedadNoGestion.Remove(NovedadNoGestion);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadesDeNoGestion - Método: DeleteNovedadNoGestion - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool UpdateNovedadNoGestion(tbl_vtn_NovedadNoGestion NovedadNoGestion)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {

                    ctx.tbl_vtn_NovedadNoGestion.Attach(NovedadNoGestion);
                    // Setting the state to Modified writes every column from the passed object,
                    // keyed by IdNovedadNoGestion.
                    ctx.Entry(NovedadNoGestion).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadesDeNoGestion - Método: UpdateNovedadNoGestion - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Returns the numerically largest IdNovedadNoGestion as stored, or null.
        /// </summary>
        public string ObtenerIdNovedadNoGestion()
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // Every row is loaded and sorted in memory by the parsed key, highest first.
                    // For example, keys "3", "12" and "7" yield "12".
                    var novedad = ctx.tbl_vtn_NovedadNoGestion.Select(nng => nng).ToList().OrderByDescending(n => int.Parse(n.IdNovedadNoGestion)).FirstOrDefault();
                    // On an empty table FirstOrDefault gives null, so this property read throws.
                    // The catch logs it and the method returns null.
                    if (!String.IsNullOrEmpty(novedad.IdNovedadNoGestion))
                    {
                        return novedad.IdNovedadNoGestion;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadesDeNoGestion - Método: UpdateNovedadNoGestion - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            // Also reached when the top key is empty, so null covers an empty key, an empty table
            // and a failed query.
            return null;
        }
    }


}
