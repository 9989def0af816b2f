/*
 * Wraps the tbl_vtn_RolMovil table in the same pattern as the other entity classes: reading all
 * rows or one by integer Id, and adding, deleting or overwriting a row. A fresh
 * ist_ralnenoEntities context is opened and disposed per call, so returned objects are detached
 * and the delete and update paths attach them again before saving. Any exception is written to the
 * RalroVex log with the class and method name and the caller sees null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class RolMovil
    {
        /// <summary>
        /// Logger shared across the methods; it receives not-found notices and caught errors.
        /// </summary>
        private RalroVex log = new RalroVex();

        public List<tbl_vtn_RolMovil> SelectRolMovil()
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // Materialises every row; when the table is empty the result is an empty list,
                    // not null.
                    List<tbl_vtn_RolMovil> rolMovil = data.tbl_vtn_RolMovil.Select(cd => cd).ToList();
                    if (rolMovil != null) return rolMovil;
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Rol Movil");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: RolMovil - Método: SelectRolMovil - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public tbl_vtn_RolMovil SelectRolMovil(int idRolMovil)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // Filters on Id; FirstOrDefault returns null when nothing matches and the
                    // first row if more than one would.
                    tbl_vtn_RolMovil rolMovil = data.tbl_vtn_RolMovil.Where(cd => cd.Id == idRolMovil).FirstOrDefault();
                    if (rolMovil != null) return rolMovil;
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Rol Movil para el id: " + idRolMovil);
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: RolMovil - Método: SelectRolMovil - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public bool InsertRolMovil(tbl_vtn_RolMovil rolMovil)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {

                    // SaveChanges inserts the row immediately; a constraint or connection failure
                    // throws and is reported as false.
                    data.tbl_vtn_RolMovil.Add(rolMovil);
                    data.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: RolMovil - Método: InsertRolMovil - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
        public bool DeleteRolMovil(tbl_vtn_RolMovil rolMovil)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // The object is detached from the context that loaded it, so it is attached
                    // here before Remove, which accepts only tracked entities; the delete uses its
                    // key values.
                    data.tbl_vtn_RolMovil.Attach(rolMovil);
                    data.tbl_vtn_RolMovil.Remove(rolMovil);
                    data.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: RolMovil - Método: DeleteRolMovil - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
        public bool UpdateRolMovil(tbl_vtn_RolMovil rolMovil)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    data.tbl_vtn_RolMovil.Attach(rolMovil);
                    // With the state forced to Modified every mapped column is written from the
                    // passed object, so a property left at its default replaces the stored value;
                    // when no row has that key the save throws and false is returned.
                    data.Entry(rolMovil).State = System.Data.Entity.EntityState.Modified;
                    data.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: RolMovil - Método: UpdateRolMovil - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
