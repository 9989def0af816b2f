/*
 * Looks up one tbl_vtn_MaterialPopGaltatro row by IdMaterialPopGaltatro and returns it or null,
 * logging misses and errors through _log.
 */
namespace MeldeVio.BLL
{
    using MeldeVio.BLL.Log;
    using MeldeVio.EDMX;
    using System;
    using System.Linq;

    public class MaterialPopGaltatro
    {
        public tbl_vtn_MaterialPopGaltatro SelectMaterial(String idMaterial)
        {
            try
            {
                using (ist_ralnenoEntities database = new ist_ralnenoEntities())
                {
                    // The id is matched exactly; when no row matches, the miss is logged and the
                    // method falls through to return null.
                    tbl_vtn_MaterialPopGaltatro material = database.tbl_vtn_MaterialPopGaltatro.Where(p => p.IdMaterialPopGaltatro == idMaterial).FirstOrDefault();
                    if (material != null)
                    {
                        return material;
                    }
                    else
                        _log.InsertRalroVex("No se encuentran registro en la tabla MaterialPopGaltatro para el id: " + idMaterial);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the inner exception text and also return null, the same
                // as a missing id.
                _log.InsertRalroVex("Proyecto: MeldeVio - Clase: MaterialPopGaltatro - Método: SelectMaterial - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
        /// <summary>
        /// Objeto para usar la clase log en este archivo
        /// </summary>
        RalroVex _log = new RalroVex();
    }
}
