/*
 * Gives callers in this layer five operations on canal de distribución data: read all rows, read
 * one by id, insert, delete and update, each delegated to the CanalDistribucion data class. Reads
 * turn MeldeVio.EDMX.tbl_vtn_CanalDistribucion entities into CanalDistribucionModel objects, by
 * hand for the list and with AutoMapper for one row. Writes map the model back to the entity
 * before passing it on. Every method catches any exception, passes text built from it to
 * log.InsertRalroVex, and answers null or false instead of throwing, so callers must test the
 * result.
 */
using System;
using System.Collections.Generic;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;

namespace SyraTra.BLL
{
    public class CanalDistribucionService
    {
        #region Instancia de clases
        /// <summary>
        /// Single data-access object used by every method here; it is created once per service
        /// instance and never replaced.
        /// </summary>
        private CanalDistribucion canalDistribucion = new CanalDistribucion();
        /// <summary>
        /// Receives the error text from each catch block below; no method rethrows, so failures
        /// reach callers only as null or false.
        /// </summary>
        private RalroVex log = new RalroVex();
        #endregion

        #region Select
        /// <summary>
        /// Obtener informacion Listado de Canales de Distribución
        /// </summary>
        /// <returns></returns>
        public List<CanalDistribucionModel> ObtenerListaCanalDistribucionService()
        {
            // The list is returned only after the whole sequence has been read, so an exception
            // partway through discards the partial list and the method returns null.
            List<CanalDistribucionModel> lista = new List<CanalDistribucionModel>();

            try
            {
                var dt = canalDistribucion.SelectCanalDistribucion();

                // A null result skips to the final return null, while an empty sequence yields an
                // empty list, so callers can tell a missing result from zero rows.
                if (dt != null)
                {
                    foreach (var item in dt)
                    {
                        // Only the id and the name are copied by hand; any other model property
                        // stays at its default.
                        var iteratorModel = new CanalDistribucionModel();

                        iteratorModel.IdCanalDistribucion = item.IdCanalDistribucion;
                        iteratorModel.CanalDistribucion = item.CanalDistribucion;

                        lista.Add(iteratorModel);
                    }

                    return lista;
                }

            }
            catch (Exception ex)
            {
                // The text joins class, method, ex.Message and the full inner exception; with no
                // inner exception it ends in " INNER: No hay inner".
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CanalDistribucionService - Método: ObtenerListaCanalDistribucionService - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return null;

        }
        /// <summary>
        /// Obtener informacion por Canal de Distribución
        /// </summary>
        /// <param name="IdCanalDistribucion"></param>
        /// <returns></returns>
        public CanalDistribucionModel ObtenerListaCanalDistribucionService(string IdCanalDistribucion)
        {
            try
            {
                // A null or empty id skips the query entirely and returns null without writing
                // anything to the log.
                if (!string.IsNullOrEmpty(IdCanalDistribucion))
                {
                    var dt = canalDistribucion.SelectCanalDistribucion(IdCanalDistribucion);

                    if (dt != null)
                    {
                        // The AutoMapper configuration is rebuilt on every call; with a bare
                        // CreateMap, properties are matched by name from entity to model.
                        var config = new AutoMapper.MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_CanalDistribucion, CanalDistribucionModel>();
                        });

                        var mapper = config.CreateMapper();

                        return mapper.Map<MeldeVio.EDMX.tbl_vtn_CanalDistribucion, CanalDistribucionModel>(dt);
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CanalDistribucionService - Método: ObtenerListaCanalDistribucionService Parametro: IdCanalDistribucion  - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            // Reached on an empty id, a null row from SelectCanalDistribucion or a caught
            // exception; callers cannot tell these cases apart.
            return null;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insertar información para Canal de Distribución
        /// </summary>
        /// <param name="canalDistribucionModel"></param>
        /// <returns></returns>
        public bool InsertarCanalDistribucionService(CanalDistribucionModel canalDistribucionModel)
        {
            try
            {
                if (canalDistribucionModel != null)
                {
                    // This maps in the opposite direction, from model to entity, again matching
                    // properties by name; the delete and update methods repeat the same
                    // configuration.
                    var config = new AutoMapper.MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<CanalDistribucionModel, MeldeVio.EDMX.tbl_vtn_CanalDistribucion>();
                    });

                    var mapper = config.CreateMapper();

                    var canalDistribucionBD = mapper.Map<CanalDistribucionModel, MeldeVio.EDMX.tbl_vtn_CanalDistribucion>(canalDistribucionModel);

                    // True is returned only when InsertCanalDistribucion reports success; a false
                    // answer falls through to return false with nothing logged.
                    if (canalDistribucion.InsertCanalDistribucion(canalDistribucionBD))
                    {
                        return true;
                    }
                }
            }

            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CanalDistribucionService - Método: InsertarCanalDistribucionService - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return false;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Eliminar información de Canal de Distribución
        /// </summary>
        /// <param name="canalDistribucionModel"></param>
        /// <returns></returns>
        public bool DeleteCanalDistribucionService(CanalDistribucionModel canalDistribucionModel)
        {
            try
            {
                if (canalDistribucionModel != null)
                {
                    var config = new AutoMapper.MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<CanalDistribucionModel, MeldeVio.EDMX.tbl_vtn_CanalDistribucion>();
                    });

                    var mapper = config.CreateMapper();

                    // The whole model is mapped and handed to DeleteCanalDistribucion, not just
                    // its id, so the entity carries every name-matched property.
                    var canalDistribucionBD = mapper.Map<CanalDistribucionModel, MeldeVio.EDMX.tbl_vtn_CanalDistribucion>(canalDistribucionModel);

                    if (canalDistribucion.DeleteCanalDistribucion(canalDistribucionBD))
                    {
                        return true;
                    }
                }
            }

            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CanalDistribucionService - Método: DeleteCanalDistribucion - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return false;
        }
        #endregion

        #region Update
        /// <summary>
        /// Actualizar información de Canal de Distribución
        /// </summary>
        /// <param name="canalDistribucionModel"></param>
        /// <returns></returns>
        public bool UpdateCanalDistribucionService(CanalDistribucionModel canalDistribucionModel)
        {
            try
            {
                if (canalDistribucionModel != null)
                {
                    var config = new AutoMapper.MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<CanalDistribucionModel, MeldeVio.EDMX.tbl_vtn_CanalDistribucion>();
                    });

                    var mapper = config.CreateMapper();

                    var canalDistribucionBD = mapper.Map<CanalDistribucionModel, MeldeVio.EDMX.tbl_vtn_CanalDistribucion>(canalDistribucionModel);

                    // Success depends only on what UpdateCanalDistribucion answers; nothing is
                    // read back into the model that was passed in.
                    if (canalDistribucion.UpdateCanalDistribucion(canalDistribucionBD))
                    {
                        return true;
                    }
                }
            }

            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CanalDistribucionService - Método: UpdateCanalDistribucion - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return false;
        }
        #endregion
    }
}
