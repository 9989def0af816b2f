/*
 * Maps a batch of attendance-control models to tbl_vtn_ControlAsistencia entities and inserts them
 * through one call to the MeldeVio ControlAsistencia data layer. Caught errors become a logged
 * false.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.EDMX;
using MeldeVio.BLL.Log;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class ControlAsistenciaService
    {
        MeldeVio.BLL.ControlAsistencia _controlAsistencia = new MeldeVio.BLL.ControlAsistencia();
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        /// <summary>
        /// Returns true only if the data layer reports that the insert succeeded. A null list
        /// returns false, and an empty list is passed on unchanged.
        /// </summary>
        public bool InsertarControlAsistenciaService(List<ControlAsistenciaModel> controlAsistencia)
        {
            List<tbl_vtn_ControlAsistencia> listControlAsistenciaBD = new List<tbl_vtn_ControlAsistencia>();
            try
            {
                if (controlAsistencia != null)
                {
                    foreach (var controlAsistenciaModel in controlAsistencia)
                    {
                        // A per-item mapper copies same-named properties, and the entity list
                        // keeps the input order.
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<ControlAsistenciaModel, tbl_vtn_ControlAsistencia>();
                        });
                        var mapper = config.CreateMapper();
                        listControlAsistenciaBD.Add(mapper.Map<ControlAsistenciaModel, tbl_vtn_ControlAsistencia>(controlAsistenciaModel));
                    }
                    if (_controlAsistencia.InsertCrontolAsistencia(listControlAsistenciaBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ControlAsistencia - Método: InsertarControlAsistenciaService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
