/*
 * Gives callers read and write access to tbl_vtn_Cliente, opening a fresh ist_ralnenoEntities
 * context per call and disposing it before returning. There are two list readers: an async one
 * that loads without change tracking and a synchronous one that tracks. Single lookups take the id
 * as text and convert it to a long before querying. Exceptions inside the try blocks are logged
 * through RalroVex and reported as null or false instead of propagating.
 */
using System;
using System.Collections.Generic;
using MeldeVio.EDMX;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;

namespace MeldeVio.BLL
{
    public class Cliente
    {

        private Log.RalroVex log = new Log.RalroVex();

        public async Task<List<tbl_vtn_Cliente>> SelectAsyncCliente()
        {
            try
            {
                using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                {
                    // AsNoTracking skips registering each row with the context, which is cheaper
                    // for a read-only list. The await frees the calling thread while the query
                    // runs, and the context stays open until the list has been loaded.
                    var Result = await db.tbl_vtn_Cliente.AsNoTracking().ToListAsync();

                    if (Result != null)
                    {
                        return Result;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Cliente");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Cliente - Método: SelectCliente - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        public List<tbl_vtn_Cliente> SelectCliente()
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Returns the same rows as the async reader, but loaded synchronously and
                    // tracked by a context that is disposed immediately after.
                    var dataResult = contax.tbl_vtn_Cliente.Select(c => c).ToList();
                    if (dataResult != null)
                    {
                        return dataResult;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Cliente");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Cliente - Método: SelectCliente - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public tbl_vtn_Cliente SelectCliente(string idCliente)
        {
            // Parsed through decimal so text such as "15.0" is accepted; "15.7" rounds to 16
            // before the lookup. This sits outside the try: non-numeric text throws to the caller
            // instead of being logged, while a null idCliente becomes 0 and finds no client.
            long id = Convert.ToInt64(Convert.ToDecimal(idCliente));
            // Only database failures from here on are logged. Halves in the parsed id round to
            // even, so "14.5" looks up 14 while "15.5" looks up 16.
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // A missing client and a caught query error both end in null.
                    var dataResult = contax.tbl_vtn_Cliente.Where(c => c.Id == id).FirstOrDefault();
                    if (dataResult != null)
                    {
                        return dataResult;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla Cliente para el id: " + idCliente + "");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Cliente - Método: SelectCliente - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public bool InsertCliente(tbl_vtn_Cliente cliente)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Once SaveChanges has run the insert, a store-generated key is written back
                    // into the passed object by Entity Framework.
                    contax.tbl_vtn_Cliente.Add(cliente);
                    contax.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Cliente - Método: InsertCliente - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool DeleteCliente(tbl_vtn_Cliente cliente)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Attach followed by Remove deletes by key alone. If no row has that key, zero
                    // rows are affected, SaveChanges throws, and false is returned.
                    contax.tbl_vtn_Cliente.Attach(cliente);
                    contax.tbl_vtn_Cliente.Remove(cliente);
                    contax.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Cliente - Método: DeleteCliente - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool UpdateCliente(tbl_vtn_Cliente cliente)
        {
            try
            {
                using (ist_ralnenoEntities contax = new ist_ralnenoEntities())
                {
                    // Forcing Modified writes every mapped column from the passed object, so unset
                    // properties overwrite stored values.
                    contax.tbl_vtn_Cliente.Attach(cliente);
                    contax.Entry(cliente).State = System.Data.Entity.EntityState.Modified;
                    contax.SaveChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Cliente - Método: UpdateCliente - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
