/*
 * Maps a batch of SyraTra consecutive-number models into ConsecutivoBD objects and passes them to
 * the MeldeVio Consecutivo data layer in a single update call. Errors are logged through RalroVex
 * and reported as false.
 */
using AutoMapper;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using MeldeVio.Model;
using System;
using System.Collections.Generic;
using BLLModel = SyraTra.Model;

namespace SyraTra.BLL
{
    public class ConsecutivoService
    {
        Consecutivo _consecutivo = new Consecutivo();
        RalroVex log = new RalroVex();

        /// <summary>
        /// Returns true only when the data layer accepts the whole mapped list. A null list returns
        /// false without calling it, while an empty list is still sent.
        /// </summary>
        public bool UpdateConsecutivo(List<BLLModel.ConsecutivoMoel> listConsecutivo)
        {
            List<ConsecutivoBD> listConsecutivoBD = new List<ConsecutivoBD>();
            try
            {
                if (listConsecutivo != null)
                {
                    foreach (var consecutivo in listConsecutivo)
                    {
                        // A mapper is rebuilt for each item; entities are added in the same order
                        // as the incoming models.
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<BLLModel.ConsecutivoMoel, ConsecutivoBD>();
                        });
                        var mapper = config.CreateMapper();
                        listConsecutivoBD.Add(mapper.Map<BLLModel.ConsecutivoMoel, ConsecutivoBD>(consecutivo));
                    }
                    if (_consecutivo.UpdateConsecutivo(listConsecutivoBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ConsecutivoService - Método: UpdateConsecutivo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
