using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    /// <summary>
    /// Reads the audit of print supports sent and not sent for an order.
    /// </summary>
    public class RelacionPedidoError
    {
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Rows of the order that name the support as sent or as not sent; null after logging
        /// when the query throws.
        /// </summary>
        public List<audit_relacionpedidoerrores> SelectRelacionPedidoError(int idSoporteImpresion, int idPedido)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    return ctx.audit_relacionpedidoerrores
                        .Where(r => r.IdPedido == idPedido && (r.SoporteEnviado == idSoporteImpresion || r.SoporteNoEnviado == idSoporteImpresion))
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: RelacionPedidoError - Método: SelectRelacionPedidoError - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
    }
}
