/*
 * Maps a list of NovedadNuevoModel items to tbl_vtn_NovedadNuevo entities with a single AutoMapper
 * configuration and passes the whole batch to one InsertNovedadNuevo call on the NovedadNuevo data
 * object.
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
    public class NovedadNuevaService
    {
        NovedadNuevo _novedadNuevo = new NovedadNuevo();
        RalroVex log = new RalroVex();

        /// <summary>
        /// Returns true only if the batch insert reports success. A null list, a failed insert or
        /// any exception gives false, and exceptions are logged to RalroVex with their inner
        /// exception.
        /// </summary>
        public bool InsertarNovedadNueva(List<NovedadNuevoModel> novedadNuevoModel)
        {
            List<tbl_vtn_NovedadNuevo> novedadEDMX = new List<tbl_vtn_NovedadNuevo>();
            try
            {            
                if (novedadNuevoModel != null)
                {
                    IMapper iMapper = new MapperConfiguration(cfg => cfg.CreateMap<NovedadNuevoModel, tbl_vtn_NovedadNuevo>()).CreateMapper();
                    foreach (var IModel in novedadNuevoModel)
                    {
                        novedadEDMX.Add(iMapper.Map<NovedadNuevoModel, tbl_vtn_NovedadNuevo>(IModel));
                    }
                    
                    if (_novedadNuevo.InsertNovedadNuevo(novedadEDMX))
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: NovedadNuevaService - Método: InsertarVentaDevolucion - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }
    }
}
