/*
 * Wraps the CentroDistribucion data class so callers can list every centro de distribución, fetch
 * one by id, and insert, delete or update one. Data crosses between
 * MeldeVio.EDMX.tbl_vtn_CentroDistribucion entities and CentroDistribucionModel objects. The list
 * is copied field by field, while the other four paths map with an AutoMapper configuration built
 * inside the method. No exception leaves any method: each one is passed as text to
 * log.InsertRalroVex, and the caller receives null from reads or false from writes.
 */
using System;
using System.Collections.Generic;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;

namespace SyraTra.BLL
{
    public class CentroDistribucionService
    {
        #region Instancia de clases
        /// <summary>
        /// Shared by all five methods; it is the only data source this service talks to.
        /// </summary>
        private CentroDistribucion centroDistribucion = new CentroDistribucion();
        /// <summary>
        /// Used only inside catch blocks, which turn every failure into a null or false return.
        /// </summary>
        private RalroVex log = new RalroVex();
        #endregion

        #region Select
        /// <summary>
        /// Obtener informacion Listado de Centro de Distribución
        /// </summary>
        /// <returns></returns>
        public List<CentroDistribucionModel> ObtenerListaCentroDistribucionService()
        {
            // The list is filled inside the try but returned only after the loop completes; if any
            // step throws, it is dropped and null comes back instead.
            List<CentroDistribucionModel> lista = new List<CentroDistribucionModel>();

            try
            {
                var dt = centroDistribucion.SelectCentroDistribucion();

                // A null sequence leads to return null below, whereas zero rows still give an
                // empty, non-null list.
                if (dt != null)
                {
                    foreach (var item in dt)
                    {
                        // Each entity becomes a new model carrying just its id and name; other
                        // fields are not copied on this path.
                        var iteratorModel = new CentroDistribucionModel();

                        iteratorModel.IdCentroDistribucion = item.IdCentroDistribucion;
                        iteratorModel.CentroDistribucion = item.CentroDistribucion;

                        lista.Add(iteratorModel);
                    }

                    return lista;
                }

            }
            catch (Exception ex)
            {
                // For example, an exception with message "X" and no inner exception produces text
                // that ends "Error: X INNER: No hay inner".
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CentroDistribucionService - Método: ObtenerListaCentroDistribucionService - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return null;

        }
        /// <summary>
        /// Obtener informacion por Centro de Distribución
        /// </summary>
        /// <param name="IdCentroDistribucion"></param>
        /// <returns></returns>
        public CentroDistribucionModel ObtenerListaCentroDistribucionService(string IdCentroDistribucion)
        {
            try
            {
                // With a null or empty id, no query is made and nothing is logged; the method goes
                // straight to return null.
                if (!string.IsNullOrEmpty(IdCentroDistribucion))
                {
                    var dt = centroDistribucion.SelectCentroDistribucion(IdCentroDistribucion);

                    if (dt != null)
                    {
                        // This configuration is created on every call and matches entity
                        // properties to model properties by name.
                        var config = new AutoMapper.MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_CentroDistribucion, CentroDistribucionModel>();
                        });

                        var mapper = config.CreateMapper();

                        return mapper.Map<MeldeVio.EDMX.tbl_vtn_CentroDistribucion, CentroDistribucionModel>(dt);
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CentroDistribucionService - Método: ObtenerListaCentroDistribucionService Parametro: IdCentroDistribucion  - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            // Null stands for three cases here: an empty id, no row found by
            // SelectCentroDistribucion, or a logged exception.
            return null;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insertar información para Centro de Distribución
        /// </summary>
        /// <param name="centroDistribucionModel"></param>
        /// <returns></returns>
        public bool InsertarCentroDistribucionService(CentroDistribucionModel centroDistribucionModel)
        {
            try
            {
                if (centroDistribucionModel != null)
                {
                    // This mapping runs model to entity; insert, delete and update each rebuild an
                    // identical configuration.
                    var config = new AutoMapper.MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<CentroDistribucionModel, MeldeVio.EDMX.tbl_vtn_CentroDistribucion>();
                    });

                    var mapper = config.CreateMapper();

                    var centroDistribucionBD = mapper.Map<CentroDistribucionModel, MeldeVio.EDMX.tbl_vtn_CentroDistribucion>(centroDistribucionModel);

                    // Only a true answer from InsertCentroDistribucion gives true; a false answer
                    // is not logged and ends at return false.
                    if (centroDistribucion.InsertCentroDistribucion(centroDistribucionBD))
                    {
                        return true;
                    }
                }
            }

            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CentroDistribucionService - Método: InsertarCentroDistribucionService - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return false;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Eliminar información de Centro de Distribución
        /// </summary>
        /// <param name="centroDistribucionModel"></param>
        /// <returns></returns>
        public bool DeleteCentroDistribucionService(CentroDistribucionModel centroDistribucionModel)
        {
            try
            {
                if (centroDistribucionModel != null)
                {
                    var config = new AutoMapper.MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<CentroDistribucionModel, MeldeVio.EDMX.tbl_vtn_CentroDistribucion>();
                    });

                    var mapper = config.CreateMapper();

                    // DeleteCentroDistribucion receives the full mapped entity rather than only
                    // IdCentroDistribucion.
                    var centroDistribucionBD = mapper.Map<CentroDistribucionModel, MeldeVio.EDMX.tbl_vtn_CentroDistribucion>(centroDistribucionModel);

                    if (centroDistribucion.DeleteCentroDistribucion(centroDistribucionBD))
                    {
                        return true;
                    }
                }
            }

            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CentroDistribucionService - Método: DeleteCentroDistribucion - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            // A null model, a delete reported as failed and a caught exception all end here with
            // false.
            return false;
        }
        #endregion

        #region Update
        /// <summary>
        /// Actualizar información de Centro de Distribución
        /// </summary>
        /// <param name="centroDistribucionModel"></param>
        /// <returns></returns>
        public bool UpdateCentroDistribucionService(CentroDistribucionModel centroDistribucionModel)
        {
            try
            {
                if (centroDistribucionModel != null)
                {
                    var config = new AutoMapper.MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<CentroDistribucionModel, MeldeVio.EDMX.tbl_vtn_CentroDistribucion>();
                    });

                    var mapper = config.CreateMapper();

                    var centroDistribucionBD = mapper.Map<CentroDistribucionModel, MeldeVio.EDMX.tbl_vtn_CentroDistribucion>(centroDistribucionModel);

                    // The result mirrors UpdateCentroDistribucion's answer; the caller's model is
                    // left as it was.
                    if (centroDistribucion.UpdateCentroDistribucion(centroDistribucionBD))
                    {
                        return true;
                    }
                }
            }

            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CentroDistribucionService - Método: UpdateCentroDistribucion - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            // False here cannot be told apart by its cause; only the exception case writes to the
            // log.
            return false;
        }
        #endregion
    }
}
