/*
 * Moves publication records between the data-layer entity tbl_vtn_Publicacion and PublicacionModel
 * through the Publicacion instance held in the publicacion field. The list read copies
 * IdPublicacion and DePublicacion by hand. The single read, insert, delete and update each build
 * their own AutoMapper configuration and map by property name. Each public method catches every
 * exception, passes the message and inner exception text to InsertRalroVex on the log field, and
 * then returns null or false, so no exception escapes to the caller.
 */
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;
using AutoMapper;


namespace SyraTra.BLL
{
    public class PublicacionService
    {
        private Publicacion publicacion = new Publicacion();
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Returns one model per row, with only IdPublicacion and DePublicacion filled. Zero rows
        /// give an empty list. A null list from the data layer, or an exception while reading or
        /// copying, gives null.
        /// </summary>
        public List<PublicacionModel> ObtenerListaPublicacionService()
        {
            List<PublicacionModel> listaPublicacionModel = new List<PublicacionModel>();
            try
            {
                List<tbl_vtn_Publicacion> listaPublicaciones = publicacion.SelectPublicacion();
                if (listaPublicaciones != null)
                {
                    // The result list is returned only after every row is copied. A failure on any
                    // row discards the rows already copied.
                    foreach (var item in listaPublicaciones)
                    {
                        PublicacionModel publicacionTempModel = new PublicacionModel();
                        publicacionTempModel.IdPublicacion = item.IdPublicacion;
                        publicacionTempModel.DePublicacion = item.DePublicacion;


                        listaPublicacionModel.Add(publicacionTempModel);
                    }
                    return listaPublicacionModel;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: PublicacionService - Método: ObtenerListaPublicacionService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Looks up a single publication by id. A null or empty IdPublicacion returns null without
        /// calling the data layer, and so does a lookup that finds nothing.
        /// </summary>
        public PublicacionModel ObtenerListaPublicacionService(string IdPublicacion)
        {
            try
            {
                if (!String.IsNullOrEmpty(IdPublicacion))
                {
                    tbl_vtn_Publicacion queryPublicacion = publicacion.SelectPublicacion(IdPublicacion);

                    if(queryPublicacion != null)
                    {
                        MapperConfiguration config = new MapperConfiguration(cfg =>
                        {
                            // This entity-to-model map copies every property whose name matches,
                            // so the single result may hold more fields than the entries returned
                            // by the list method.
                            cfg.CreateMap<tbl_vtn_Publicacion, PublicacionModel>();
                        });

                        IMapper mapper = config.CreateMapper();

                        return mapper.Map<tbl_vtn_Publicacion, PublicacionModel>(queryPublicacion);                                                         
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: PublicacionService - Método: ObtenerListaPublicacionService Parametro: IdPublicacion  - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Returns true only when InsertPublicacion reports success. A null model, a false result
        /// or any exception all end in false.
        /// </summary>
        public bool InsertarPublicacionService(PublicacionModel publicacionModel)
        {
            try
            {
                if (publicacionModel != null)
                {
                    // A new mapping configuration is built on every call and maps same-named
                    // properties from PublicacionModel onto a new tbl_vtn_Publicacion.
                    MapperConfiguration config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<PublicacionModel, tbl_vtn_Publicacion>();
                    });

                    IMapper mapper = config.CreateMapper();
                    var publicacionBD = mapper.Map<PublicacionModel, tbl_vtn_Publicacion>(publicacionModel);

                    if (publicacion.InsertPublicacion(publicacionBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: PublicacionService - Método: InsertarPublicacionService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Maps the full model to a new entity and passes it to DeletePublicacion. The result is
        /// true only when that call reports success.
        /// </summary>
        public bool DeletePublicacionService(PublicacionModel publicacionModel)
        {
            try
            {
                if (publicacionModel != null)
                {
                    MapperConfiguration config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<PublicacionModel, tbl_vtn_Publicacion>();
                    });

                    IMapper mapper = config.CreateMapper();
                    var publicacionBD = mapper.Map<PublicacionModel, tbl_vtn_Publicacion>(publicacionModel);

                    if (publicacion.DeletePublicacion(publicacionBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: PublicacionService - Método: DeletePublicacion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Uses the same mapping as insert and delete, then calls UpdatePublicacion. A null model,
        /// a false result or any exception give false.
        /// </summary>
        public bool UpdatePublicacionService(PublicacionModel publicacionModel)
        {
            try
            {
                if (publicacionModel != null)
                {
                    MapperConfiguration config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<PublicacionModel, tbl_vtn_Publicacion>();
                    });

                    IMapper mapper = config.CreateMapper();
                    var publicacionBD = mapper.Map<PublicacionModel, tbl_vtn_Publicacion>(publicacionModel);

                    if (publicacion.UpdatePublicacion(publicacionBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: PublicacionService - Método: UpdatePublicacion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
