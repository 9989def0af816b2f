/*
 * Saves a payment with its cheques and consignaciones and flags the linked invoice, all inside one
 * TransactionScope, so that either all of these writes are kept or none is. The context is opened
 * inside the scope so that its saves join that transaction. Any exception is logged through the
 * log field and reported as false.
 */
using System;
using System.Collections.Generic;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System.Linq;
using System.Transactions;


namespace MeldeVio.BLL
{
    public class Pago
    {
        private RalroVex log = new RalroVex();

        public bool InsertPagoCompleto(tbl_vtn_Pagos pago, List<tbl_vtn_Cheque> listCheque, List<tbl_vtn_ConsignacionPago> listConsignacion)
        {
            return false;
        }


        public bool InsertPago(tbl_vtn_Pagos pago, List<tbl_vtn_Cheque> listCheque, List<tbl_vtn_ConsignacionPago> listConsignacion)
        {
            try
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    using (var ctx = new ist_ralnenoEntities())
                    {

                        ctx.tbl_vtn_Pagos.Add(pago);
                        // This save has to come first because it fills pago.IdPago, which each
                        // cheque and consignación copies below.
                        ctx.SaveChanges();

                        // A null list throws here; the exception is caught, the scope is disposed
                        // without Complete, and nothing written so far is kept.
                        foreach (var item in listCheque)
                        {
                            item.IdPago = pago.IdPago;
                            ctx.tbl_vtn_Cheque.Add(item);
                            ctx.SaveChanges();
                        }

                        foreach (var item in listConsignacion)
                        {
                            item.IdPago = pago.IdPago;
                            ctx.tbl_vtn_ConsignacionPago.Add(item);
                            ctx.SaveChanges();
                        }


                        var factura = ctx.tbl_vtn_Factura.Where(f => f.id == pago.IdFactura).FirstOrDefault();
                        // If no invoice matches pago.IdFactura, this step is skipped with no log
                        // entry, and the payment and its items are still committed.
                        if (factura != null)
                        {
                            factura.RecibidoMovil = true;
                            factura.EnviadoMovil = false;
                            ctx.SaveChanges();
                        }
                                               
                        // Complete has to run before the scope is disposed; without it, disposing
                        // the scope rolls back every save above.
                        scope.Complete();

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: Pago - Método: InsertPago - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }



    }
}
