/*
 * Inserts one new sale row in a context opened for the call and returns true once saved; any
 * exception during the save is logged through RalroVex and answered with false, so callers never
 * see the database error itself.
 */
using System;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class VentaNuevo
    {
        RalroVex log = new RalroVex();

        // INSERT
        public bool InsertVentaNuevo(tbl_vtn_VentaNuevo ventaNuevo)
        {
            try
            {
                using (ist_ralnenoEntities context = new ist_ralnenoEntities())
                {
                    context.tbl_vtn_VentaNuevo.Add(ventaNuevo);
                    context.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: VentaNuevo - Método: InsertVentaNuevo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
