/*
 * Maps a batch of ReclamoModel items to tbl_vtn_Reclamos entities with AutoMapper and passes the
 * whole batch to the Reclamo data object in a single UpdateReclamo call, returning the outcome as
 * a bool.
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
    public class ReclamoService
    {
        Reclamo _reclamo = new Reclamo();
        RalroVex log = new RalroVex();

        /// <summary>
        /// One mapper serves every item, and the data layer receives the full converted list at
        /// once. A null list, a failed update or any exception returns false. An empty list is
        /// still passed on as an empty batch.
        /// </summary>
        public bool UpdateReclamoService(List<ReclamoModel> reclamoModel)
        {
            List<tbl_vtn_Reclamos> collectionReclamoTemp = new List<tbl_vtn_Reclamos>();
            try
            {
                if (reclamoModel != null)
                {
                    MapperConfiguration config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ReclamoModel, tbl_vtn_Reclamos>();                   
                    });

                    IMapper mapper = config.CreateMapper();

                    foreach (var item in reclamoModel)
                    {
                        collectionReclamoTemp.Add(mapper.Map<ReclamoModel, tbl_vtn_Reclamos>(item));
                    }
                     
                    // A mapping error on any item jumps to the catch block before this call, so
                    // nothing from the batch reaches the data layer.
                    if(_reclamo.UpdateReclamo(collectionReclamoTemp))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ReclamoService - Método: UpdateReclamoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
