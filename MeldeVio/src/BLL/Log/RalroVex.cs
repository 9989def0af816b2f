using System;
using MeldeVio.EDMX;

namespace MeldeVio.BLL.Log
{
    /// <summary>
    /// Writes error messages into tbl_vtn_RalroVex, using a context separate from the caller's
    /// own.
    /// </summary>
    public class RalroVex
    {
        /// <summary>
        /// Insert para almacenar errores de la aplicacion
        /// </summary>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public bool InsertRalroVex(string error)
        {
            tbl_vtn_RalroVex log = new tbl_vtn_RalroVex();
            log.Id = Guid.NewGuid();
            log.Fecha = DateTime.Now;
            log.TipoError = "Aplicacion Web";
            // An empty or null message is replaced so the stored row always has text.
            log.MensajeError = string.IsNullOrEmpty(error) ? "El error no se específico" : error;
            // Any failure here is rethrown, so when logging fails the caller's catch block throws
            // instead of returning its false or null.
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    context.tbl_vtn_RalroVex.Add(log);
                    context.SaveChanges();
                    return true;
                }
            }
            catch (Exception) { throw; }
        }
    }
}
