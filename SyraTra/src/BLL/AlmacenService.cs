/*
 * Converts warehouse records between the MeldeVio.BLL.Almacen data layer and AlmacenModel,
 * offering list, single lookup, insert, delete and update operations. The list reads copy four
 * fields by hand. The single lookup and all three writes use an AutoMapper map that is built
 * inside each call; writes map the model to tbl_vtn_Almacen before passing it down. Every method
 * catches any exception, records it through the RalroVex logger, and returns null or false instead
 * of throwing.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using System;
using System.Collections.Generic;
namespace SyraTra.BLL
{
    public class AlmacenService
    {
        /// <summary>
        /// A single data-layer object is created with the service and shared by all five
        /// operations.
        /// </summary>
        private MeldeVio.BLL.Almacen almacen = new MeldeVio.BLL.Almacen();
        /// <summary>
        /// Used only inside the catch blocks, to record failures as a single text line.
        /// </summary>
        private RalroVex log = new RalroVex();

        /// <summary>
        /// An empty data-layer result gives an empty list. A null result from SelectAlmacen or any
        /// exception gives null, so callers must check for null as well as for zero items.
        /// </summary>
        public List<AlmacenModel> ObtenerListaAlmacenService()
        {
            var listaFinal = new List<AlmacenModel>();

            try
            {
                var listaResultado = almacen.SelectAlmacen();

                if (listaResultado != null)
                {
                    foreach (var item in listaResultado)
                    {
                        // Only these four properties are copied, so any other AlmacenModel
                        // property keeps its default value.
                        var almacenModel = new AlmacenModel()
                        {
                            IdAlmacen = item.IdAlmacen,
                            Almacen = item.Almacen,
                            IdCentroDistribucion = item.IdCentroDistribucion,
                            Responsable = item.Responsable
                        };

                        listaFinal.Add(almacenModel);
                    }

                    return listaFinal;
                }
            }
            catch (Exception ex)
            {
                // The inner exception is logged through its full ToString output, which includes
                // its stack trace. When there is none, a fixed placeholder text is logged instead.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: AlmacenService - Método: ObtenerListaAlmacenService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// This overload fetches one warehouse by id. A null or empty id, a missing record and an
        /// exception all return null.
        /// </summary>
        public AlmacenModel ObtenerListaAlmacenService(string IdAlmacen)
        {
            try
            {
                if (!string.IsNullOrEmpty(IdAlmacen))
                {
                    var almacenBD = almacen.SelectAlmacen(IdAlmacen);

                    if (almacenBD != null)
                    {
                        // AutoMapper copies properties with matching names from the entity to the
                        // model. The configuration is built again on every call.
                        MapperConfiguration configAct = new MapperConfiguration(cfg => cfg.CreateMap
                            <MeldeVio.EDMX.tbl_vtn_Almacen
                            , AlmacenModel>());

                        IMapper mapperAct = configAct.CreateMapper();

                        return mapperAct.Map<MeldeVio.EDMX.tbl_vtn_Almacen, AlmacenModel>(almacenBD);
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: AlmacenService - Método: ObtenerListaAlmacenService Parametro: IdAlmacen " + " - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// Works like the parameterless list method but filtered by distribution centre. The id is
        /// passed on without checks, so a null or empty value is handled by
        /// SelectAlmacenPorCentroDistribucion.
        /// </summary>
        public List<AlmacenModel> ObtenerListaAlmacenPorCentroService(string IdCentroDistribucion)
        {
            var listaFinal = new List<AlmacenModel>();

            try
            {
                var listaResultado = almacen.SelectAlmacenPorCentroDistribucion(IdCentroDistribucion);

                if (listaResultado != null)
                {
                    foreach (var item in listaResultado)
                    {
                        var almacenModel = new AlmacenModel()
                        {
                            IdAlmacen = item.IdAlmacen,
                            Almacen = item.Almacen,
                            IdCentroDistribucion = item.IdCentroDistribucion,
                            Responsable = item.Responsable
                        };

                        listaFinal.Add(almacenModel);
                    }

                    return listaFinal;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: AlmacenService - Método: ObtenerListaAlmacenPorCentroService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// Returns true only when InsertAlmacen reports success. A null model, a false result or an
        /// exception all give false.
        /// </summary>
        public bool InsertarAlmacenService(AlmacenModel almacenModel)
        {
            try
            {

                if (almacenModel != null)
                {
                    // The map runs in the opposite direction, from model to entity, so the data
                    // layer receives a tbl_vtn_Almacen.
                    MapperConfiguration configAct = new MapperConfiguration(cfg => cfg.CreateMap
                        <AlmacenModel
                        , MeldeVio.EDMX.tbl_vtn_Almacen>());

                    IMapper mapperAct = configAct.CreateMapper();

                    var tbl_vtn_Almacen = mapperAct.Map<AlmacenModel, MeldeVio.EDMX.tbl_vtn_Almacen>(almacenModel);

                    if (almacen.InsertAlmacen(tbl_vtn_Almacen))
                    {
                        return true;
                    }

                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: AlmacenService - Método: InsertarAlmacenService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }
        /// <summary>
        /// The whole model is mapped to an entity before the delete, so the data layer gets a full
        /// entity, not just the id.
        /// </summary>
        public bool DeleteAlmacenService(AlmacenModel almacenModel)
        {
            try
            {
                if (almacenModel != null)
                {
                    MapperConfiguration configAct = new MapperConfiguration(cfg => cfg.CreateMap
                          <AlmacenModel
                          , MeldeVio.EDMX.tbl_vtn_Almacen>());

                    IMapper mapperAct = configAct.CreateMapper();

                    var tbl_vtn_Almacen = mapperAct.Map<AlmacenModel, MeldeVio.EDMX.tbl_vtn_Almacen>(almacenModel);

                    // A false result from DeleteAlmacen is not logged and simply falls through to
                    // the final return false.
                    if (almacen.DeleteAlmacen(tbl_vtn_Almacen))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: AlmacenService - Método: DeleteAlmacen - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }
        /// <summary>
        /// Follows the insert pattern: map the model, then call UpdateAlmacen, returning true only
        /// on success and false otherwise.
        /// </summary>
        public bool UpdateAlmacenService(AlmacenModel almacenModel)
        {
            try
            {
                if (almacenModel != null)
                {
                    MapperConfiguration configAct = new MapperConfiguration(cfg => cfg.CreateMap
                         <AlmacenModel
                         , MeldeVio.EDMX.tbl_vtn_Almacen>());

                    IMapper mapperAct = configAct.CreateMapper();

                    var tbl_vtn_Almacen = mapperAct.Map<AlmacenModel, MeldeVio.EDMX.tbl_vtn_Almacen>(almacenModel);

                    if (almacen.UpdateAlmacen(tbl_vtn_Almacen))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: AlmacenService - Método: UpdateAlmacen - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }
    }
}
