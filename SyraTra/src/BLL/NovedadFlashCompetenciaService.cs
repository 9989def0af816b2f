/*
 * Reads, inserts and updates competitor flash-news records through one NovedadFlashCompetencia
 * data object, converting between tbl_vtn_NovedadFlashCompetencia rows and
 * NovedadFlashCompetenciaModel. The reads copy Id, Nombre, Descripcion and Habilitado by hand.
 * Insert and update build an AutoMapper configuration on each call and map the whole model by
 * property name. Each method logs any exception to RalroVex and returns null or false rather than
 * throwing.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class NovedadFlashCompetenciaService
    {
        NovedadFlashCompetencia novedadFlashCompetencia = new NovedadFlashCompetencia();
        RalroVex log = new RalroVex();
        #region SELECT
        /// <summary>
        /// Gives null when the data layer returns null or throws, and an empty list when it returns
        /// no rows; only the four copied fields reach the model.
        /// </summary>
        public List<NovedadFlashCompetenciaModel> SelectNovedadFlashCompetencia()
        {
            List<NovedadFlashCompetenciaModel> listaNovedadFlashCompetencia = new List<NovedadFlashCompetenciaModel>();
            try
            {
                List<tbl_vtn_NovedadFlashCompetencia> list = novedadFlashCompetencia.SelectNovedadFlashCompetencia();
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        NovedadFlashCompetenciaModel model = new NovedadFlashCompetenciaModel();
                        model.Id = item.Id;
                        model.Nombre = item.Nombre;
                        model.Descripcion = item.Descripcion;
                        model.Habilitado = item.Habilitado;

                        listaNovedadFlashCompetencia.Add(model);
                    }

                    return listaNovedadFlashCompetencia;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadFlashCompetenciaService - Método: SelectNovedadFlashCompetencia - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// Looks up one record by id. A missing record and a thrown error both return null, so the
        /// result alone doesn't tell them apart.
        /// </summary>
        public NovedadFlashCompetenciaModel SelectNovedadFlashCompetencia(int idNovedadFlashCompentencia)
        {
            try
            {
                tbl_vtn_NovedadFlashCompetencia obj = novedadFlashCompetencia.SelectNovedadFlashCompetencia(idNovedadFlashCompentencia);
                if (obj != null)
                {
                    // Same four-field copy as the list read; a field added to one must be added to
                    // both.
                    NovedadFlashCompetenciaModel model = new NovedadFlashCompetenciaModel
                    {
                        Id = obj.Id,
                        Nombre = obj.Nombre,
                        Descripcion = obj.Descripcion,
                        Habilitado = obj.Habilitado
                    };

                    return model;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: NovedadFlashCompetenciaService - Método: SelectNovedadFlashCompetencia - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }
        #endregion

        #region INSERT
        /// <summary>
        /// Returns false for a null model as well as for a failed insert or an exception.
        /// </summary>
        public bool InsertarNovedadFlashCompetencia(NovedadFlashCompetenciaModel novedadFlashCompentencia)
        {
            try
            {
                if (novedadFlashCompentencia != null)
                {
                    // The map copies every property with a matching name. Model fields with no
                    // matching entity property are dropped, and entity properties with no matching
                    // model field keep their defaults.
                    IMapper iMapper = new MapperConfiguration(cfg => cfg.CreateMap<NovedadFlashCompetenciaModel, tbl_vtn_NovedadFlashCompetencia>()).CreateMapper();
                    tbl_vtn_NovedadFlashCompetencia n = iMapper.Map<NovedadFlashCompetenciaModel, tbl_vtn_NovedadFlashCompetencia>(novedadFlashCompentencia);

                    if (novedadFlashCompetencia.InsertNovedadFlashCompetencia(n))
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: NovedadFlashCompetenciaService - Método: InsertarNovedadFlashCompetencia - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }
        #endregion

        #region UPDATE
        /// <summary>
        /// Sends the full mapped entity, including the model's Id and every matching field, to the
        /// data layer; UpdateNovedadFlashCompetencia decides how the row is chosen and which values
        /// are written.
        /// </summary>
        public bool UpdateNovedadFlashCompetencia(NovedadFlashCompetenciaModel novedadFlashCompentencia)
        {
            try
            {
                if (novedadFlashCompentencia != null)
                {
                    IMapper iMapper = new MapperConfiguration(cfg => cfg.CreateMap<NovedadFlashCompetenciaModel, tbl_vtn_NovedadFlashCompetencia>()).CreateMapper();
                    tbl_vtn_NovedadFlashCompetencia n = iMapper.Map<NovedadFlashCompetenciaModel, tbl_vtn_NovedadFlashCompetencia>(novedadFlashCompentencia);

                    if (novedadFlashCompetencia.UpdateNovedadFlashCompetencia(n))
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: NovedadFlashCompetenciaService - Método: UpdateNovedadFlashCompetencia - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }
        #endregion
    }
}
