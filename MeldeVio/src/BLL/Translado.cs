/*
 * Records a batch of goods transfers from the mobile side and applies the returns they carry to
 * invoices and orders, all inside one TransactionScope. The first pass inserts one
 * tbl_vtn_TrasladoMercancia row per TransladoBD item. The second pass takes items that have both
 * an invoice id and a total, adds that total to the invoice's returns, and then marks the related
 * order as received. Either the whole batch commits, or on any exception nothing does and the
 * method logs the error and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using MeldeVio.EDMX;
using MeldeVio.Model;

namespace MeldeVio.BLL
{
    public class Translado
    {
        #region Variables

        private Log.RalroVex log = new Log.RalroVex();

        #endregion

        #region Métodos

        public bool InsertTranslado(List<TransladoBD> transladoMercancia)
        {
            // A single entity instance is reused for every list item; each Add puts it back in the
            // Added state, so every item is saved as a new row with its own values.
            tbl_vtn_TrasladoMercancia _traslado = new tbl_vtn_TrasladoMercancia();
            try
            {
                // The context is created inside the scope so that its connection enlists in the
                // transaction; each SaveChanges below writes at once but stays uncommitted until
                // Complete, and leaving the scope without Complete rolls back every earlier write.
                using (TransactionScope scope = new TransactionScope())
                {
                    using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                    {
                        foreach (TransladoBD tb in transladoMercancia)
                        {
                            // On null input these Convert calls return 0 or DateTime.MinValue,
                            // while text that does not parse throws and aborts the whole batch.
                            _traslado.IdPedido = Convert.ToInt64(tb.idPedido);
                            _traslado.ClienteDestino = tb.clienteDestino;
                            _traslado.CantidadTraslado = Convert.ToInt32(tb.cantidadTraslado);
                            _traslado.FechaInicioMovil = Convert.ToDateTime(tb.fechaInicioMovil);
                            _traslado.FechaFinMovil = Convert.ToDateTime(tb.fechaFinMovil);
                            _traslado.Latitud = tb.latitud;
                            _traslado.Longitud = tb.longitud;
                            _traslado.IdUsuarioMovil = tb.idUsuarioMovil;
                            _traslado.FechaTraslado = DateTime.Now;
                            _traslado.EnviadoMovil = true;
                            _traslado.EnviadoServidor = false;

                            context.tbl_vtn_TrasladoMercancia.Add(_traslado);
                            context.SaveChanges();
                        }

                        // This pass starts only after every transfer row is saved, and items
                        // lacking idFactura or total are skipped without error.
                        foreach (TransladoBD tb in transladoMercancia)
                        {
                            if (!string.IsNullOrEmpty(tb.idFactura) && !string.IsNullOrEmpty(tb.total))
                            {
                                int idFactura = Convert.ToInt32(tb.idFactura);
                                tbl_vtn_Factura factura = context.tbl_vtn_Factura.Where(f => f.id == idFactura).FirstOrDefault();
                                if (factura != null)
                                {
                                    factura.TotalDevoluciones += Convert.ToInt32(tb.total);
                                    // Example: with a Saldo of 100 and 60 already in returns, a
                                    // total of "50" brings the sum to 110, so RecibidoMovil
                                    // becomes false; a sum of 90 would leave it true.
                                    factura.RecibidoMovil = (factura.TotalDevoluciones >= factura.Saldo) ? false : true;

                                    context.tbl_vtn_Factura.Attach(factura);
                                    context.Entry(factura).State = System.Data.Entity.EntityState.Modified;
                                    context.SaveChanges();

                                    // The order is touched only when its invoice was found; an
                                    // idPedido that matches no order is ignored.
                                    if (!string.IsNullOrEmpty(tb.idPedido))
                                    {
                                        int idPedido = Convert.ToInt32(tb.idPedido);
                                        tbl_vtn_Pedido pedido = context.tbl_vtn_Pedido.Where(p => p.Id == idPedido).FirstOrDefault();
                                        if (pedido != null)
                                        {
                                            pedido.RecibidoMovil = true;
                                            pedido.EnviadoMovil = true;
                                            pedido.EnviadoServidor = false;
                                            pedido.FechaRecepcionMovil = DateTime.Now;

                                            context.tbl_vtn_Pedido.Attach(pedido);
                                            context.Entry(pedido).State = System.Data.Entity.EntityState.Modified;
                                            context.SaveChanges();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Complete is reached only after both passes succeed; disposing the scope then
                    // commits, while an exception skips it and the catch returns false.
                    scope.Complete();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Translado - Método: InsertTranslado - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        #endregion
    }
}
