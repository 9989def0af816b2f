/*
 * Stores redotacion sales sent by mobile users as a header in tbl_vtn_Redotacion and lines in
 * tbl_vtn_RedotacionVenta. InsertRedotacionVenta walks the list inside one TransactionScope and
 * asks SelectRedotacion for an existing header matching user, client and FechaFinMovil. It creates
 * a header when the answer is 0 and then adds a sale line pointing at it. InsertRedotacion saves a
 * single header on its own and returns its key. Errors in every method are logged through the
 * shared RalroVex field.
 */
namespace MeldeVio.BLL
{
    using MeldeVio.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RalroVex = MeldeVio.BLL.Log.RalroVex;

    using EDMX;
    using System.Transactions;

    public class Redotacion
    {
        public long SelectRedotacion(String IdUsuarioMovil, String IdCliente, DateTime FechaFinMovil)
        {
            // 0 means no header was found; it is also what the method returns after any error.
            long id = 0;
            try
            {
                using (ist_ralnenoEntities database = new ist_ralnenoEntities())
                {
                    // All three values must match exactly, FechaFinMovil included, so a date
                    // differing by any fraction finds no header; when nothing matches, the method
                    // ends up returning 0 through either the catch or the else.
                    id = database.tbl_vtn_Redotacion.Where(r => r.IdCliente == IdCliente && r.IdUsuarioMovil == IdUsuarioMovil && r.FechaFinMovil == FechaFinMovil).FirstOrDefault().Id;
                    if (id != 0)
                        return id;
                    else
                        log.InsertRalroVex("No se encuentran registros en la tabla redotacion con los siguientes parametros: IdUsuarioMovil: " + IdUsuarioMovil + ", IdCliente: " + IdCliente + ", fecha: " + FechaFinMovil);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Redotacion - Método: SelectRedotacion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return id;
        }


        /// <summary>
        /// Metodo para recibir las ventas de las redotaciones y realizar un insert en la base de datos
        /// </summary>
        /// <param name="listRedotacionVenta"></param>
        /// <returns></returns>
        public bool InsertRedotacionVenta(List<RedotacionDB> listRedotacionVenta)
        {
            long idRedotacion = 0;
            tbl_vtn_Redotacion redotacion = new tbl_vtn_Redotacion();
            tbl_vtn_RedotacionVenta redotacionVenta = new tbl_vtn_RedotacionVenta();
            try
            {
                // SaveChanges calls inside the scope stay uncommitted until scope.Complete; an
                // exception skips it, so every header and line saved by this call is rolled back
                // and false is returned.
                using (TransactionScope scope = new TransactionScope())
                {
                    using (ist_ralnenoEntities database = new ist_ralnenoEntities())
                    {
                        // A null list throws here and lands in the catch.
                        foreach (RedotacionDB item in listRedotacionVenta)
                        {
                            // SelectRedotacion opens its own context for each item, so a header
                            // added earlier in the loop is queried again rather than held in
                            // memory.
                            idRedotacion = SelectRedotacion(item.idUsuarioMovil, item.idCliente, item.fechaFinMovil);
                            if (idRedotacion == 0)
                            {
                                redotacion.IdCliente  = item.idCliente;
                                redotacion.Observacion = item.observacion;
                                redotacion.TotalVenta = item.totalVenta;
                                redotacion.FechaVenta = item.fechaVenta;
                                redotacion.IdUsuarioMovil = item.idUsuarioMovil;
                                redotacion.FechaInicioMovil = item.fechaInicioMovil;
                                redotacion.FechaFinMovil = item.fechaFinMovil;
                                // Reception time comes from the server clock, while the other
                                // dates come from the device.
                                redotacion.FechaRecepcionMovil = DateTime.Now;
                                redotacion.Longitud = item.longitud;
                                redotacion.Latitud = item.latitud;
                                // Every header created here starts with EnviadoServidor false and
                                // EnviadoMovil true.
                                redotacion.EnviadoServidor = false;
                                redotacion.EnviadoMovil = true;
                                database.tbl_vtn_Redotacion.Add(redotacion);
                                database.SaveChanges();
                            }

                            // A header found by the lookup is used; otherwise the one just saved.
                            redotacionVenta.IdRedotacion = idRedotacion == 0 ? redotacion.Id : idRedotacion;
                            redotacionVenta.IdProducto = item.idProducto;
                            redotacionVenta.ValorUnitarioVenta = item.valorUnitarioVenta;
                            redotacionVenta.Cantidad = item.cantidad;
                            redotacionVenta.IdEdicionMedios = item.idEdicionMedios;
                            database.tbl_vtn_RedotacionVenta.Add(redotacionVenta);
                            database.SaveChanges();
                        }
                    }
                    
                    // Reached only when every item has saved; returning inside the using still
                    // disposes the scope after Complete, which commits.
                    scope.Complete();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Redotacion - Método: InsertRedotacionVenta - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        /// <summary>
        /// Guardar en el contexto una redotacion para recibirla
        /// </summary>
        /// <param name="redotacion"></param>
        /// <returns></returns>
        public long InsertRedotacion(tbl_vtn_Redotacion redotacion) 
        {
            try
            {
                using (ist_ralnenoEntities database = new ist_ralnenoEntities())
                {
                    database.tbl_vtn_Redotacion.Add(redotacion);
                    database.SaveChanges();
                    // Id is read after SaveChanges, which fills in a key the database generates;
                    // the 0 below means the insert failed.
                    return redotacion.Id;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Redotacion - Método: InsertRedotacion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return 0;
        }
        /// <summary>
        /// Objeto para manejar los llamados de log en todo el proyecto
        /// </summary>
        RalroVex log = new RalroVex();
    }
}
