/*
 * Provides list, lookup by integer Id, insert, delete and update for the tbl_vtn_Rol table. Every
 * call creates and disposes its own ist_ralnenoEntities context, so entities handed back to
 * callers are detached and must be reattached before they can be written again, which the delete
 * and update methods do. Errors never reach the caller: they are logged through the shared
 * RalroVex instance and turned into a null or false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class Rol
    {
        /// <summary>
        /// Logger used by every method here for both missing-row notices and exception details.
        /// </summary>
        private RalroVex log = new RalroVex();

        public List<tbl_vtn_Rol> SelectRol()
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // Returns all roles; with no rows ToList yields an empty list.
                    List<tbl_vtn_Rol> rol = data.tbl_vtn_Rol.Select(cd => cd).ToList();
                    if (rol != null) return rol;
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Rol Movil");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Rol - Método: SelectRol - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public tbl_vtn_Rol SelectRol(int idRol)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // Looks up by the integer Id column; a missing id gives null from
                    // FirstOrDefault, which is logged and returned as null.
                    tbl_vtn_Rol rol = data.tbl_vtn_Rol.Where(cd => cd.Id == idRol).FirstOrDefault();
                    if (rol != null) return rol;
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Rol Movil para el id: " + idRol);
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Rol - Método: SelectRol - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public bool InsertRol(tbl_vtn_Rol Rol)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {

                    // The new role is saved at once; if the database rejects it, the exception is
                    // caught below and the caller gets false.
                    data.tbl_vtn_Rol.Add(Rol);
                    data.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Rol - Método: InsertRol - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
        public bool DeleteRol(tbl_vtn_Rol rol)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // Attaching lets the context track an object from an earlier, disposed
                    // context, which Remove requires; the DELETE then targets the row by its key.
                    data.tbl_vtn_Rol.Attach(rol);
                    data.tbl_vtn_Rol.Remove(rol);
                    data.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Rol - Método: DeleteRol - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
        public bool UpdateRol(tbl_vtn_Rol rol)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    data.tbl_vtn_Rol.Attach(rol);
                    // Setting the state to Modified updates every column from the passed object,
                    // not just changed ones, so callers should send a fully loaded role; a key
                    // with no row makes SaveChanges throw and the result false.
                    data.Entry(rol).State = System.Data.Entity.EntityState.Modified;
                    data.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Rol - Método: UpdateRol - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
