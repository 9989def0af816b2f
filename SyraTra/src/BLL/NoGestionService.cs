/*
 * Maps a batch of NoGestionModel items to tbl_vtn_NoGestion entities with AutoMapper and passes
 * the whole list to the NoGestion data object in one insert call. Exceptions are logged to
 * RalroVex. It returns false for null input, a failed insert or an error.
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
    public class NoGestionService
    {
        NoGestion _NoGestion = new NoGestion();
        RalroVex log = new RalroVex();


        /// <summary>
        /// An empty list is still passed to the insert, so the result then depends only on what
        /// InsertNoGestion returns for no rows.
        /// </summary>
        public bool InsertarNoGestion(List<NoGestionModel> noGestion)
        {
            List<tbl_vtn_NoGestion> noGestionEDMX = new List<tbl_vtn_NoGestion>();
            try
            {
                if (noGestion != null)
                {
                    IMapper iMapper = new MapperConfiguration(cfg => cfg.CreateMap<NoGestionModel, tbl_vtn_NoGestion>()).CreateMapper();
                    foreach (var IModel in noGestion)
                    {
                        noGestionEDMX.Add(iMapper.Map<NoGestionModel, tbl_vtn_NoGestion>(IModel));
                    }

                    if (_NoGestion.InsertNoGestion(noGestionEDMX))
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: NoGestionService - Método: InsertarNoGestion - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }
    }
}
