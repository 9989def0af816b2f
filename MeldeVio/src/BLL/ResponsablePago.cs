/*
 * Reads and writes rows of the tbl_vtn_ResponsablePago table through the ist_ralnenoEntities
 * Entity Framework context. Each method opens its own short-lived context in a using block, so
 * nothing stays tracked between calls and the write methods receive detached objects. No method
 * lets an exception escape: each catches it, logs the message and inner exception through
 * RalroVex, and signals failure by returning null for reads or false for writes. The log field is
 * the only state kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class ResponsablePago
    {
        /// <summary>
        /// Logger shared by all methods of this instance; it receives both not-found notices and
        /// caught exception text.
        /// </summary>
        private RalroVex log = new RalroVex();

        public List<tbl_vtn_ResponsablePago> SelectResponsablePago()
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // Loads the whole table into memory; an empty table gives an empty list from
                    // ToList, not null.
                    List<tbl_vtn_ResponsablePago> responsablePago = data.tbl_vtn_ResponsablePago.Select(rp => rp).ToList();
                    if (responsablePago != null) return responsablePago;
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Responsable Pago");
                    }
                }
            }
            catch (Exception ex)
            {
                // The entry names project, class and method so it can be traced, and the inner
                // exception is written in full because the underlying cause of an Entity Framework
                // failure may sit there.
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ResponsablePago - Método: SelectResponsablePago - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
        public tbl_vtn_ResponsablePago SelectResponsablePago(string idResponsablePago)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // Matches on the string column ResponsablePago; FirstOrDefault gives null when
                    // nothing matches and keeps only the first row if several do.
                    tbl_vtn_ResponsablePago responsablePago = data.tbl_vtn_ResponsablePago.Where(rp => rp.ResponsablePago == idResponsablePago).FirstOrDefault();
                    if (responsablePago != null) return responsablePago;
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Responsable Pago para el id: " + idResponsablePago);
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ResponsablePago - Método: SelectResponsablePago - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public bool InsertResponsablePago(tbl_vtn_ResponsablePago responsablePago)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {

                    // Add marks the object as new and SaveChanges issues the INSERT; a database
                    // error such as a key violation throws and ends up as a false return.
                    data.tbl_vtn_ResponsablePago.Add(responsablePago);
                    data.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ResponsablePago - Método: InsertResponsablePago - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
        public bool DeleteResponsablePago(tbl_vtn_ResponsablePago responsablePago)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    // Remove only works on tracked entities, and this object comes from a context
                    // that no longer exists, so it must be attached first; the delete goes by key,
                    // so only the key values have to be right.
                    data.tbl_vtn_ResponsablePago.Attach(responsablePago);
                    data.tbl_vtn_ResponsablePago.Remove(responsablePago);
                    data.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ResponsablePago - Método: DeleteResponsablePago - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
        public bool UpdateResponsablePago(tbl_vtn_ResponsablePago responsablePago)
        {
            try
            {
                using (ist_ralnenoEntities data = new ist_ralnenoEntities())
                {
                    data.tbl_vtn_ResponsablePago.Attach(responsablePago);
                    // Marking the whole entity Modified makes SaveChanges write every mapped
                    // column, so a property left unset on the passed object overwrites the stored
                    // value; if no row has that key, the save throws and the method returns false.
                    data.Entry(responsablePago).State = System.Data.Entity.EntityState.Modified;
                    data.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ResponsablePago - Método: UpdateResponsablePago - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
