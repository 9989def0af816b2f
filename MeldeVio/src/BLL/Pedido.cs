/*
 * Handles the tbl_vtn_Pedido table: it lists all orders, fetches one by Id, and inserts, deletes
 * or fully overwrites a given order. UpdatePedidoWebApi instead loads an order by its id and sets
 * only its mobile status fields and reception time. Every method opens and disposes its own
 * ist_ralnenoEntities context, so returned orders are detached and must be attached again before
 * they are changed. Exceptions never reach the caller; they are written through the log field and
 * turned into null or false.
 */
using System;
using System.Collections.Generic;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System.Linq;

namespace MeldeVio.BLL
{
   public class Pedido
    {
        private RalroVex log = new RalroVex();
        public List<tbl_vtn_Pedido> SelectPedido()
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    // The list is built before the context closes; with no orders it is empty, not
                    // null, so null signals only a caught exception.
                    var query = (ctx.tbl_vtn_Pedido.Select(p=> p)).ToList();
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla Pedido");
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: Pedido - Método: SelectPedido - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
        public tbl_vtn_Pedido SelectPedido(long idPedido)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    // Id is matched as a long. A missing order logs the id and returns null, which
                    // the caller cannot tell apart from a failed query.
                    var query = ctx.tbl_vtn_Pedido.Where(p=> p.Id == idPedido).FirstOrDefault();
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla Pedido para el id: " + idPedido );
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: Pedido - Método: SelectPedido - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
        public bool InsertPedido(tbl_vtn_Pedido pedido)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_Pedido.Add(pedido);
                    // SaveChanges throws on a key or constraint violation, and the caught
                    // exception turns into false.
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: Pedido - Método: InsertPedido - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        public bool DeletePedido(tbl_vtn_Pedido pedido)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    // Deletion needs only the key of pedido, because Remove works on the attached
                    // instance. An Id with no row makes SaveChanges throw, so the result is false.
                    ctx.tbl_vtn_Pedido.Attach(pedido);
                    ctx.tbl_vtn_Pedido.Remove(pedido);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: Pedido - Método: DeletePedido - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
        public bool UpdatePedido(tbl_vtn_Pedido pedido)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_Pedido.Attach(pedido);
                    // Every mapped column is overwritten from pedido, including properties the
                    // caller never set.
                    ctx.Entry(pedido).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: Pedido - Método: UpdatePedido - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }


        public bool UpdatePedidoWebApi(int idPedido)
        {
            try
            {
                // An id of zero or less returns false without opening a context or writing to the
                // log.
                if (idPedido > 0)
                {
                    using (var ctx = new ist_ralnenoEntities())
                    {
                        // The order is loaded and tracked by this same context, so the Attach
                        // below finds it already in place. Marking it Modified writes all its
                        // columns, including the four new values.
                        var pedido = ctx.tbl_vtn_Pedido.Where(p => p.Id == idPedido).FirstOrDefault();
                        if (pedido != null)
                        {
                            // After the save the row has RecibidoMovil and EnviadoMovil set to
                            // true, EnviadoServidor set to false, and FechaRecepcionMovil set to
                            // the server's local time from DateTime.Now.
                            pedido.RecibidoMovil = true;
                            pedido.EnviadoMovil = true;
                            pedido.EnviadoServidor = false;
                            pedido.FechaRecepcionMovil = DateTime.Now;

                            ctx.tbl_vtn_Pedido.Attach(pedido);
                            ctx.Entry(pedido).State = System.Data.Entity.EntityState.Modified;
                            ctx.SaveChanges();
                            return true;
                        }
                        else
                            log.InsertRalroVex($"Proyecto: MeldeVio - Clase: Pedido - Método: UpdatePedidoWebApi - Error: No existe la factura ");
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: Pedido - Método: UpdatePedidoWebApi - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }



    }
}
