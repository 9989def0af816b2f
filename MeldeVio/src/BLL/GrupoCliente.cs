/*
 * Provides read, insert, delete and update operations on tbl_vtn_GrupoClientes, each call opening
 * and disposing its own ist_ralnenoEntities context. Entities returned by the selects stop being
 * tracked once that context is disposed, so delete and update attach the object they receive to a
 * fresh context before saving. Each method catches all exceptions, logs the message and inner
 * exception through RalroVex, and signals failure with null or false instead of throwing.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

#endregion

namespace MeldeVio.BLL
{
    public class GrupoCliente
    {
        #region SELECT GRUPOS CLIENTE

        public List<EDMX.tbl_vtn_GrupoClientes> SelectGrupoCliente()
        {
            try
            {
                // ToList yields an empty list for an empty table, which is returned as is; null
                // comes back only when the query throws.
                using (var db = new EDMX.ist_ralnenoEntities())
                {
                    List<EDMX.tbl_vtn_GrupoClientes> grupos = db.tbl_vtn_GrupoClientes.Select(gc => gc).ToList();
                    if (grupos != null)
                    {
                        return grupos;
                    }
                    log.InsertRalroVex("No se encuentran registro en la tabla Grupo Clientes");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: GrupoClientes - Método: SelectGrupoClientes - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        #endregion

        #region SELECT GRUPOS CLIENTE

        public EDMX.tbl_vtn_GrupoClientes SelectGrupoCliente(string idGrupoClientes)
        {
            try
            {
                // FirstOrDefault gives null when no row has this id; that case is logged with the
                // id and also returns null, so a caller cannot tell a missing row from a failed
                // query by the result alone.
                using (var db = new EDMX.ist_ralnenoEntities())
                {
                    EDMX.tbl_vtn_GrupoClientes gc = db.tbl_vtn_GrupoClientes.Where(rp => rp.IdGrupoClientes == idGrupoClientes).FirstOrDefault();
                    if (gc != null)
                    {
                        return gc;
                    }
                    log.InsertRalroVex("No se encuentran registro en la tabla Grupo Clientes para el id: " + idGrupoClientes);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: GrupoClientes - Método: SelectGrupoClientes - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        #endregion

        #region INSERT GRUPOS CLIENTE

        public bool InsertGrupoCliente(EDMX.tbl_vtn_GrupoClientes grupoClientes)
        {
            try
            {
                // Add followed by SaveChanges inserts the row; any error the database raises
                // during SaveChanges is caught and turned into false.
                using (var db = new EDMX.ist_ralnenoEntities())
                {
                    db.tbl_vtn_GrupoClientes.Add(grupoClientes);
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: GrupoClientes - Método: InsertGrupoClientes - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        #endregion

        #region DELETE GRUPOS CLIENTE

        public bool DeleteGrupoCliente(EDMX.tbl_vtn_GrupoClientes grupoClientes)
        {
            try
            {
                using (var db = new EDMX.ist_ralnenoEntities())
                {
                    // Remove needs a tracked entity, so Attach comes first and only the key has to
                    // be right. If no row has that key, SaveChanges affects nothing, throws a
                    // concurrency exception, and the method returns false.
                    db.tbl_vtn_GrupoClientes.Attach(grupoClientes);
                    db.tbl_vtn_GrupoClientes.Remove(grupoClientes);
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: GrupoClientes - Método: DeleteGrupoClientes - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        #endregion

        #region UPDATE GRUPOS CLIENTE

        public bool UpdateGrupoCliente(EDMX.tbl_vtn_GrupoClientes grupoClientes)
        {
            try
            {
                using (var db = new EDMX.ist_ralnenoEntities())
                {
                    // Marking the attached entity Modified makes SaveChanges write every mapped
                    // property, so the object passed in must carry all current values, not just
                    // the changed ones.
                    db.tbl_vtn_GrupoClientes.Attach(grupoClientes);
                    db.Entry(grupoClientes).State = EntityState.Modified;
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: GrupoClientes - Método: UpdateGrupoClientes - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        #endregion

        private Log.RalroVex log = new Log.RalroVex();
    }
}
