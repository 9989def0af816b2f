/*
 * Reads, inserts and updates tbl_vtn_NovedadFlashCompetencia rows, each call in its own context.
 * Reads return null after logging, either on failure or, for the by-id read, when no row matches.
 * Writes return true on success and false after logging an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class NovedadFlashCompetencia
    {
        private BLL.Log.RalroVex log = new BLL.Log.RalroVex();
        public List<tbl_vtn_NovedadFlashCompetencia> SelectNovedadFlashCompetencia()
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // The Select is an identity projection, so this loads every row of the table.
                    List<tbl_vtn_NovedadFlashCompetencia> noveFC = ctx.tbl_vtn_NovedadFlashCompetencia.Select(ov => ov).ToList();
                    if (noveFC != null)
                    {
                        return noveFC;
                    }

                    log.InsertRalroVex("No se encuentran registro en la tabla Novedad Flash Competencia");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadFlashCompetencia - Método: SelectNovedadFlashCompetencia - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Looks up a single row by its integer Id.
        /// </summary>
        public tbl_vtn_NovedadFlashCompetencia SelectNovedadFlashCompetencia(int idNovedadFlashCompetencia)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // FirstOrDefault yields null when no row has this Id, which leads to the log
                    // entry and a null return. So null here means either not found or failed.
                    var noveFC = ctx.tbl_vtn_NovedadFlashCompetencia.Where(ov => ov.Id == idNovedadFlashCompetencia).FirstOrDefault();
                    if (noveFC != null)
                    {
                        return noveFC;
                    }

                    log.InsertRalroVex("No se encuentran registro en la tabla Novedad Flash Competencia");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadFlashCompetencia - Método: SelectNovedadFlashCompetencia - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public bool InsertNovedadFlashCompetencia(tbl_vtn_NovedadFlashCompetencia NovedadFlashCompetencia)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // Add marks the object as new, so SaveChanges inserts it along with whatever
                    // field values the caller set.
                    ctx.tbl_vtn_NovedadFlashCompetencia.Add(NovedadFlashCompetencia);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadFlashCompetencia - Método: SelectNovedadFlashCompetencia - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool UpdateNovedadFlashCompetencia(tbl_vtn_NovedadFlashCompetencia NovedadFlashCompetencia)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_NovedadFlashCompetencia.Attach(NovedadFlashCompetencia);
                    // Marking the attached object Modified makes SaveChanges update every column
                    // from the passed values, so fields the caller left unset overwrite stored
                    // data. If no row has the key, no row is affected, the save throws, and the
                    // method logs it and returns false.
                    ctx.Entry(NovedadFlashCompetencia).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadFlashCompetencia - Método: UpdateNovedadFlashCompetencia - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
