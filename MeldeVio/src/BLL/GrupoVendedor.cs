/*
 * Reads tbl_vtn_GrupoVendedor rows, either all of them or one by id, in a context created and
 * disposed per call, returning null and logging through RalroVex when a query fails.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

#endregion

namespace MeldeVio.BLL
{
    public class GrupoVendedor
    {
        #region SELECT GRUPOS VENDEDOR

        public List<EDMX.tbl_vtn_GrupoVendedor> SelectGrupoVendedor()
        {
            try
            {
                // An empty table gives an empty list from ToList; only an exception leads to the
                // null return below.
                using (var db = new EDMX.ist_ralnenoEntities())
                {
                    List<EDMX.tbl_vtn_GrupoVendedor> gv = db.tbl_vtn_GrupoVendedor.Select(g => g).ToList();
                    if (gv != null)
                    {
                        return gv;
                    }
                    log.InsertRalroVex("No se encuentran registro en la tabla GrupoVendedor");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: GrupoVendedor - Método: SelectGrupoVendedor - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        #endregion

        #region SELECT GRUPOS VENDEDOR

        public EDMX.tbl_vtn_GrupoVendedor SelectGrupoVendedor(string IdGrupoVendedor)
        {
            try
            {
                // FirstOrDefault returns null for an unknown id, which is logged with that id and
                // falls through to return null, the same result a failed query produces.
                using (var db = new EDMX.ist_ralnenoEntities())
                {
                    EDMX.tbl_vtn_GrupoVendedor gv = db.tbl_vtn_GrupoVendedor.Where(mm => mm.IdGrupoVendedor == IdGrupoVendedor).FirstOrDefault();
                    if (gv != null)
                    {
                        return gv;
                    }
                    log.InsertRalroVex("No se encuentran registro en la tabla GrupoVendedor para el id: " + IdGrupoVendedor);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: GrupoVendedor - Método: SelectGrupoVendedor - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        #endregion

        /// <summary>
        /// One RalroVex instance per GrupoVendedor object, shared by both selects for their
        /// messages.
        /// </summary>
        private Log.RalroVex log = new Log.RalroVex();
    }
}
