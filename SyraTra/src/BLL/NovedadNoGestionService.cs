/*
 * Lists, fetches, inserts, deletes and updates tbl_vtn_NovedadNoGestion records through the
 * NovedadesDeNoGestion data object, mapping them to and from NovedadNoGestionModel with
 * AutoMapper. It also proposes the next id by adding one to the value the data layer reports.
 * Caught exceptions are logged to RalroVex and turned into a null or false result.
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
    public class NovedadNoGestionService
    {
        NovedadesDeNoGestion NovedadNoGestion = new NovedadesDeNoGestion();
        RalroVex log = new RalroVex();



        /// <summary>
        /// Builds a new AutoMapper configuration for every row. The result is null when the data
        /// layer returns null or anything throws, and empty when there are no rows.
        /// </summary>
        public List<NovedadNoGestionModel> ObtenerListaNovedadNoGestionService()
        {
            
            List<NovedadNoGestionModel> listaNovedadNoGestion = new List<NovedadNoGestionModel>();

            try
            {
                List<tbl_vtn_NovedadNoGestion> listaNovedadNoGestionEDMX = NovedadNoGestion.SelectNovedadNoGestion();
                if (listaNovedadNoGestionEDMX != null)
                {
                    foreach (var item in listaNovedadNoGestionEDMX)
                    {
                        NovedadNoGestionModel novedadNoGestionModel = new NovedadNoGestionModel();
                        novedadNoGestionModel = new MapperConfiguration(cfg => cfg.CreateMap<tbl_vtn_NovedadNoGestion, NovedadNoGestionModel>()).CreateMapper().Map<tbl_vtn_NovedadNoGestion, NovedadNoGestionModel>(item);

                        listaNovedadNoGestion.Add(novedadNoGestionModel);
                    }
                    return listaNovedadNoGestion;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: NovedadNoGestionService - Método: ObtenerListaNovedadNoGestionService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Despite the List in its name, this overload returns a single model for the given string
        /// id, or null when no record is found or an error occurs.
        /// </summary>
        public NovedadNoGestionModel ObtenerListaNovedadNoGestionService(string IdNovedadGestion)
        {
            try
            {
                tbl_vtn_NovedadNoGestion novedadNoGestionEDMX = NovedadNoGestion.SelectNovedadNoGestion(IdNovedadGestion);
                if (novedadNoGestionEDMX != null)
                {
                    return new MapperConfiguration(cfg => cfg.CreateMap<tbl_vtn_NovedadNoGestion, NovedadNoGestionModel>()).CreateMapper().Map<tbl_vtn_NovedadNoGestion, NovedadNoGestionModel>(novedadNoGestionEDMX);
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: NovedadNoGestionService - Método: ObtenerListaNovedadNoGestionService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }


        /// <summary>
        /// Maps the whole model onto a new entity and inserts it; null input, a failed insert and
        /// an exception all give false.
        /// </summary>
        public bool InsertarNovedaNoGestionService(NovedadNoGestionModel NovedadNoGestionModel)
        {
          
            try
            {
                if (NovedadNoGestionModel != null)
                {
                    IMapper iMapper = new MapperConfiguration(cfg => cfg.CreateMap<NovedadNoGestionModel, tbl_vtn_NovedadNoGestion>()).CreateMapper();
                    tbl_vtn_NovedadNoGestion n = iMapper.Map<NovedadNoGestionModel, tbl_vtn_NovedadNoGestion>(NovedadNoGestionModel);

                    if (NovedadNoGestion.InsertNovedadNoGestion(n))
                    {
                        return true;
                    }
                }
            }
           
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: NovedadNoGestionService - Método: InsertarNovedaNoGestionService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        /// <summary>
        /// Delete also receives a fully mapped entity rather than just an id;
        /// DeleteNovedadNoGestion decides which fields it uses to find the row.
        /// </summary>
        public bool DeleteNovedadNoGestionModelService(NovedadNoGestionModel NovedadNoGestionModel)
        {

            try
            {
                if (NovedadNoGestionModel != null)
                {
                    IMapper iMapper = new MapperConfiguration(cfg => cfg.CreateMap<NovedadNoGestionModel, tbl_vtn_NovedadNoGestion>()).CreateMapper();
                    tbl_vtn_NovedadNoGestion vtn_NovedadNoGestion = iMapper.Map<NovedadNoGestionModel, tbl_vtn_NovedadNoGestion>(NovedadNoGestionModel);

                    if (NovedadNoGestion.DeleteNovedadNoGestion(vtn_NovedadNoGestion))
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: NovedadNoGestionService - Método: DeleteNovedadNoGestionModelService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        /// <summary>
        /// Update follows the same map-then-call pattern as insert and delete, and returns true
        /// only when UpdateNovedadNoGestion reports success.
        /// </summary>
        public bool UpdateNovedadNoGestionModelService(NovedadNoGestionModel NovedadNoGestionModel)
        {

            try
            {
                if (NovedadNoGestionModel != null)
                {
                    IMapper iMapper = new MapperConfiguration(cfg => cfg.CreateMap<NovedadNoGestionModel, tbl_vtn_NovedadNoGestion>()).CreateMapper();
                    tbl_vtn_NovedadNoGestion vtn_NovedadNoGestion = iMapper.Map<NovedadNoGestionModel, tbl_vtn_NovedadNoGestion>(NovedadNoGestionModel);

                    if (NovedadNoGestion.UpdateNovedadNoGestion(vtn_NovedadNoGestion))
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: NovedadNoGestionService - Método: UpdateNovedadNoGestionModelService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        /// <summary>
        /// Proposes the next id as the current one plus one; for example, a reported "41" is parsed
        /// to 41 and returned as "42".
        /// </summary>
        public string ObtenerIdNovedadNoGestionService()
        {
             // This call runs before the try block, so anything it throws reaches the caller
             // without being logged here.
             string id = NovedadNoGestion.ObtenerIdNovedadNoGestion();

            try
            {
                // A null or empty id returns null. Text that is not a whole number, or is beyond
                // the int range, also returns null, because Convert.ToInt32 then throws and the
                // catch logs it.
                if (!string.IsNullOrEmpty(id))
                {
                    int i = Convert.ToInt32(id);
                    i++;
                    // The value is only computed here; this method reserves nothing, so two
                    // callers that read the same current id get the same result.
                    return i.ToString();
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: NovedadNoGestionService - Método: ObtenerIdNovedadNoGestionService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
    }
}
