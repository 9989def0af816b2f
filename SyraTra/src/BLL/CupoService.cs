/*
 * Maps a list of CupoModel objects to tbl_vtn_Cupos entities and sends them to the MeldeVio Cupo
 * data layer as one update, logging any exception and returning false.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using MeldeVio.Model;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class CupoService
    {
        Cupo _cupo = new Cupo();
        RalroVex log = new RalroVex();

        /// <summary>
        /// True only when the data layer's UpdateCupo succeeds for the mapped list. A null list
        /// gives false without a call; an empty list is still sent.
        /// </summary>
        public bool UpdateControlAsistenciaService(List<CupoModel> listCupoModel)
        {
            List<tbl_vtn_Cupos> listCupoBD = new List<tbl_vtn_Cupos>();
            try
            {
                if (listCupoModel != null)
                {
                    foreach (var cupoModel in listCupoModel)
                    {
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<CupoModel, tbl_vtn_Cupos>();
                        });
                        var mapper = config.CreateMapper();
                        listCupoBD.Add(mapper.Map<CupoModel, tbl_vtn_Cupos>(cupoModel));
                    }
                    if (_cupo.UpdateCupo(listCupoBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CupoService - Método: InsertarControlAsistenciaService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
