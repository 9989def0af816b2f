namespace MeldeVio.BLL
{
    using MeldeVio.BLL.Log;
    using MeldeVio.EDMX;
    using System;
    using System.Linq;

    /// <summary>
    /// Looks up print settings for a store.
    /// </summary>
    public class Impresion
    {

        /// <summary>
        /// Este metodo se encarga de buscar el soporte de impresión de acuerdo al codigo del cliente (tienda)
        /// </summary>
        /// <param name="codigoCliente"></param>
        /// <returns>vw_JET_tbl_vtn_SoporteImpresion soporteImpresion</returns>
        public vw_JET_tbl_vtn_SoporteImpresion SelectSoporteImpresion(string codigoCliente)
        {
            try
            {
                // A null or empty store code returns null without logging.
                if (!String.IsNullOrEmpty(codigoCliente))
                {
                    using (ist_ralnenoEntities database = new ist_ralnenoEntities())
                    {
                        vw_JET_tbl_vtn_SoporteImpresion soporteImpresion = database.vw_JET_tbl_vtn_SoporteImpresion.Where(c => c.Cliente == codigoCliente).FirstOrDefault();
                        // When several view rows share the code, only the first is returned; a
                        // missing store is logged and yields null.
                        if (soporteImpresion != null)
                        {
                            return soporteImpresion;
                        }
                        else
                            log.InsertRalroVex("No se encuentran en la vista vw_JET_tbl_vtn_SoporteImpresion el cliente : " + codigoCliente);
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Impresion - Método: SelectSoporteImpresion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }
        /// <summary>
        /// Objeto para manejar los llamados de log en todo el proyecto
        /// </summary>
        RalroVex log = new RalroVex();
    }
}
