/*
 * Looks up one tbl_vtn_MaterialPopCompetencia row by IdMaterialPopCompetencia and returns it or
 * null, logging misses and errors through _log.
 */
namespace MeldeVio.BLL
{
    using MeldeVio.BLL.Log;
    using MeldeVio.EDMX;
    using System;
    using System.Linq;

    public class MaterialPopCompetencia
    {
        public tbl_vtn_MaterialPopCompetencia SelectMaterialPopCompetencia(String idMaterial)
        {
            try
            {
                using (ist_ralnenoEntities database = new ist_ralnenoEntities())
                {
                    // FirstOrDefault returns the first matching row, and the entity is handed back
                    // after its context is disposed.
                    tbl_vtn_MaterialPopCompetencia material = database.tbl_vtn_MaterialPopCompetencia.Where(p => p.IdMaterialPopCompetencia == idMaterial).FirstOrDefault();
                    if (material != null)
                    {
                        return material;
                    }
                    else
                        _log.InsertRalroVex("No se encuentran registro en la tabla MaterialPopCompetencia para el id: " + idMaterial);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the message and inner exception; callers cannot tell a
                // failed query from a missing id, since both return null.
                _log.InsertRalroVex("Proyecto: MeldeVio - Clase: MaterialPopCompetencia - Método: SelectMaterialPopCompetencia - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
        /// <summary>
        /// Objeto para usar la clase de log en este archivo
        /// </summary>
        RalroVex _log = new RalroVex();
    }
}
