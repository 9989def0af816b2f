using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    /// <summary>
    /// Complaint solutions sent back by devices are written onto the complaint they name.
    /// </summary>
    public class Reclamo
    {
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Each item is matched on IdContactoReclamo; unmatched items are skipped. The batch is
        /// saved in one transaction and the call returns true once it is committed.
        /// </summary>
        public bool UpdateReclamo(List<tbl_vtn_Reclamos> reclamos)
        {
            try
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                    {
                        foreach (tbl_vtn_Reclamos item in reclamos)
                        {
                            tbl_vtn_Reclamos reclamo = db.tbl_vtn_Reclamos.Where(r => r.IdContactoReclamo == item.IdContactoReclamo).FirstOrDefault();
                            if (reclamo != null)
                            {
                                reclamo.ObservacionesSolucion = item.ObservacionesSolucion;
                                reclamo.Latitud = item.Latitud;
                                reclamo.Longitud = item.Longitud;
                                reclamo.FechaInicioMovil = item.FechaInicioMovil;
                                reclamo.FechaFinMovil = item.FechaFinMovil;
                                reclamo.IdUsuarioMovil = item.IdUsuarioMovil;
                                reclamo.RecibidoMovil = true;
                                reclamo.FechaRecepcionMovil = DateTime.Now;
                                db.SaveChanges();
                            }
                        }
                        scope.Complete();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio.BLL - Clase: Reclamo - Método: UpdateReclamo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
