/*
 * Stores and reads tracking entries for a mobile user by mapping between TrackingModel and the
 * tbl_vtn_Tracking rows handled by a shared Tracking data object. A read needs a non-empty user id
 * and a date, which go straight to SelectTracking. An insert maps one model and returns the data
 * class's success flag. Exceptions are logged through the shared log object and turned into null
 * or false.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using System;
using System.Collections.Generic;
using DB = MeldeVio;
using Log = MeldeVio.BLL.Log;

namespace SyraTra.BLL
{
    public class TrackingService
    {
        //Declaración Context DB        
        private readonly Tracking tracking = new Tracking();
        private readonly Log.RalroVex log = new Log.RalroVex();
        /// <summary>
        /// Returns the mapped rows in the order SelectTracking gives them. An empty result gives an
        /// empty list, while a null result or any exception gives null.
        /// </summary>
        public List<TrackingModel> ObtenerListaTrackingService(string IdUsuarioMovil, DateTime fecha)
        {
            List<TrackingModel> lstTrackingModel = new List<TrackingModel>();
            try
            {
                // The mapper is built before the id check, so it is created even when the call
                // returns early, and it is reused for every row in the loop.
                var mapper = new MapperConfiguration(cfg => cfg.CreateMap<DB.EDMX.tbl_vtn_Tracking, TrackingModel>()).CreateMapper();

                
                // A null or empty IdUsuarioMovil returns null without querying. The fecha value is
                // passed on unchanged, so any time part it carries reaches SelectTracking as
                // given.
                if (!string.IsNullOrEmpty(IdUsuarioMovil))
                {
                    var listaTracking = tracking.SelectTracking(IdUsuarioMovil, fecha);
                    if (listaTracking != null)
                    {
                        foreach (var data in listaTracking)
                        {
                            lstTrackingModel.Add(mapper.Map<DB.EDMX.tbl_vtn_Tracking, TrackingModel>(data));
                        }
                        return lstTrackingModel;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: SyraTra - Clase: TrackingService - Método: ObtenerListaTrackingService Parametro: IdUsuarioMovil  - Error: {ex.Message} INNER: {(ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")}");
            }
            return null;
        }

        /// <summary>
        /// A null model returns false. Otherwise the result is the flag from InsertTracking, or
        /// false when mapping or inserting throws.
        /// </summary>
        public bool InsertarTrackingService(TrackingModel trackingModel)
        {
            try
            {
                if (trackingModel != null)
                {
                    var tbl_vtn_Tracking = new MapperConfiguration(cfg => cfg.CreateMap<TrackingModel, DB.EDMX.tbl_vtn_Tracking>()).CreateMapper().Map< DB.EDMX.tbl_vtn_Tracking>(trackingModel);                    

                    if (tracking.InsertTracking(tbl_vtn_Tracking))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: SyraTra - Clase: TrackingService - Método: InsertarTrackingService - Error: {ex.Message} INNER: {(ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")}");
            }
            return false;
        }

    }
}
