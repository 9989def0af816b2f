using AutoMapper;
using SyraTra.Model;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    /// <summary>
    /// Programa: FlashVentaService
    /// Objetivo:Esta clase se encarga de enviar los datos leidos del archivo de booking a la capa de datos
    /// Creado : 28/10/2018
    /// Modificado : NA
    /// </summary> 
    public class FlashVentaService
    {
        /// <summary>
        /// Each service instance owns its own data-layer object and logger, created with the
        /// instance; nothing here shares them between services.
        /// </summary>
        MeldeVio.BLL.FlashVenta flashVenta = new MeldeVio.BLL.FlashVenta();
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        /// <summary>
        /// Programa: BLL : InsertarFlashVentaCompetenciaService
        /// Objetivo: Este metodo es el encargado de invocar el metodo que inserta la data del archivo booking de competencia
        /// Creado : 31/10/2018
        /// Modificado : NA
        /// </summary> 
        /// <param name="listFlashVentaCompetenciaModel">lista con la data del archivo </param>
        /// <returns></returns>
        public bool InsertarFlashVentaCompetenciaService(List<FlashVentaCompetenciaModel> listFlashVentaCompetenciaModel)
        {
            bool success = false;
            List<tbl_vtn_FlashVentaCompetencia> listFlashVentaCompetencia = new List<tbl_vtn_FlashVentaCompetencia>();
            try
            {
                // A null list skips the insert and returns false, the same answer as a failed
                // insert, so callers cannot tell the two apart.
                if (listFlashVentaCompetenciaModel != null)
                {
                    foreach (FlashVentaCompetenciaModel flashVentaCompetenciaModel in listFlashVentaCompetenciaModel)
                    {
                        // The mapper configuration is rebuilt for every record, so a list of 500
                        // rows builds 500 identical configurations; the result per row is the same
                        // as building it once.
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<FlashVentaCompetenciaModel, tbl_vtn_FlashVentaCompetencia>();
                        });
                        var mapper = config.CreateMapper();
                        listFlashVentaCompetencia.Add(mapper.Map<FlashVentaCompetenciaModel, tbl_vtn_FlashVentaCompetencia>(flashVentaCompetenciaModel));
                    }

                    // All mapped rows go to the data layer in one call, so either the whole list
                    // is handed over or, if mapping throws first, nothing is inserted.
                    if (flashVenta.InsertFlashVentaCompetencia(listFlashVentaCompetencia))
                    {
                        success = true;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed; the method then returns false rather than
                // throwing.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: FlashVentaService - Método: InsertarFlashVentaCompetenciaService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return success;
        }

        /// <summary>
        /// Programa: BLL : InsertarFlashVentaPropioService
        /// Objetivo:  Este metodo es el encargado de invocar el metodo que inserta la data del archivo booking del Empate
        /// Creado : 31/10/2018
        /// Modificado : NA
        /// </summary> 
        /// <param name="listFlashVentaPropioModel">lista con la data del archivo </param>
        /// <returns></returns>
        public bool InsertarFlashVentaPropioService(List<FlashVentaPropioModel> listFlashVentaPropioModel)
        {
            bool success = false;
            List<tbl_vtn_FlashVentaPropio> listFlashVentaPropio = new List<tbl_vtn_FlashVentaPropio>();
            try
            {

                // A null list returns false without logging; an empty list still reaches the data
                // layer with zero rows.
                if (listFlashVentaPropioModel != null)
                {
                    // Here the configuration is built once before the loop and reused for every
                    // row.
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<FlashVentaPropioModel, tbl_vtn_FlashVentaPropio>();
                    });
                    var mapper = config.CreateMapper();
                    foreach (FlashVentaPropioModel flashVentaPropioModel in listFlashVentaPropioModel)
                    {
                        listFlashVentaPropio.Add(mapper.Map<FlashVentaPropioModel, tbl_vtn_FlashVentaPropio>(flashVentaPropioModel));
                    }

                    if (flashVenta.InsertFlashVentaPropio(listFlashVentaPropio))
                    {
                        success = true;
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the inner exception text and reported as false.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: FlashVentaService - Método: InsertarFlashVentaPropioService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return success;
        }
    }
}
