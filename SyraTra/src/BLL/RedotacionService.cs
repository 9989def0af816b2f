/*
 * Converts a list of RedotacionTemporalModel items to RedotacionDB objects and passes them
 * together to InsertRedotacionVenta on the Redotacion data object. It reports the outcome as a
 * bool and passes any exception text to InsertRalroVex.
 */
using System;
using System.Collections.Generic;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using MeldeVio.Model;
using AutoMapper;

namespace SyraTra.BLL
{
    public class RedotacionService
    {
        Redotacion _redotacion = new Redotacion();
        RalroVex log = new RalroVex();
        

        /// <summary>
        /// Returns true only when InsertRedotacionVenta reports success. A null list or any
        /// exception returns false, while an empty list is handed on as an empty collection.
        /// </summary>
        public bool InsertarRedotacionService(List<RedotacionTemporalModel> redotacionTempModel)
        {
            List<RedotacionDB> collectionRedotacionTemp = new List<RedotacionDB>();           

            try
            {
                if (redotacionTempModel != null)
                {
                   

                    foreach (var item in redotacionTempModel)
                    {
                        // The mapping configuration is created again for each item and maps
                        // same-named properties from the model onto RedotacionDB.
                        MapperConfiguration config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<RedotacionTemporalModel, RedotacionDB>();
                        });

                        IMapper mapper = config.CreateMapper();
                        var redotacionTempBD = mapper.Map<RedotacionTemporalModel, RedotacionDB>(item);
                        collectionRedotacionTemp.Add(redotacionTempBD);
                    }

                    // Insertion happens once, after every item is converted. A mapping failure on
                    // any item therefore means nothing is inserted.
                    if(_redotacion.InsertRedotacionVenta(collectionRedotacionTemp))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: RedotacionService - Método: InsertarRedotacionService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

      
    }
}
