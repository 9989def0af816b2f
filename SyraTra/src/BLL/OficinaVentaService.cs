/*
 * Wraps a MeldeVio.BLL.OficinaVenta object for listing, single lookup, insert, delete and update,
 * converting between its records and OficinaVentaModel. The list method copies two fields by hand,
 * while the other methods map with an AutoMapper configuration built inside the call. Exceptions
 * raised inside each try block are passed as text to InsertRalroVex and are not rethrown, so
 * callers only ever see null or false on failure. No call order is required; the only state is the
 * two fields created with the instance.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class OficinaVentaService
    {
        /// <summary>
        /// One MeldeVio.BLL.OficinaVenta is created per service instance and shared by every method
        /// below.
        /// </summary>
        MeldeVio.BLL.OficinaVenta oficinaVenta = new MeldeVio.BLL.OficinaVenta();

        /// <summary>
        /// Receives the error text built in every catch block of this class.
        /// </summary>
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Returns a fresh list built from SelectOficinaVenta(). An empty result gives an empty
        /// list, while a null result or a caught exception gives null, so callers must handle both.
        /// </summary>
        public List<OficinaVentaModel> ObtenerListaOficinaVentaService()
        {
            List<OficinaVentaModel> listaOficinaVentaModel = new List<OficinaVentaModel>();
            try
            {
                var obtenerLista = oficinaVenta.SelectOficinaVenta();
                if (obtenerLista != null)
                {
                    foreach (var item in obtenerLista)
                    {
                      // Only IdOficinaVentas and OficinaVentas are copied here, so any other
                      // property of OficinaVentaModel keeps its default in list results, unlike
                      // the single lookup below, which maps every member with a matching name.
                      var datosOficinaVentaModel = new OficinaVentaModel();
            
                    datosOficinaVentaModel.IdOficinaVentas = item.IdOficinaVentas;
datosOficinaVentaModel.OficinaVentas = item.OficinaVentas;

                        listaOficinaVentaModel.Add(datosOficinaVentaModel);
                    }

                    // Returned only from inside the null check; when SelectOficinaVenta() yields
                    // null, control falls through to return null.
                    return listaOficinaVentaModel;
                }
            }
            catch (Exception ex)
            {
                // The message joins fixed project, class and method labels with the exception
                // message and the inner exception's full ToString text, or a fixed placeholder
                // when there is no inner exception; the method then returns null.
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: OficinaVentasService" + " - " +
                        "Método: ObtenerListaOficinaVentasService" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

         /// <summary>
         /// Looks up one record by its id string. A null or empty id returns null without calling
         /// SelectOficinaVenta, but a whitespace-only id such as " " passes the check and is looked
         /// up. A missing record, a rejected id and a caught exception all give null.
         /// </summary>
         public OficinaVentaModel ObtenerListaOficinaVentaService(string IdOficinaVentas)
        {
            try
            {
                if (!string.IsNullOrEmpty(IdOficinaVentas))
                {
                    var oficinaVentaBD = oficinaVenta.SelectOficinaVenta(IdOficinaVentas);
                    if (oficinaVentaBD != null)
                    {
                        // The mapper is configured on each call and copies members whose names
                        // match between tbl_vtn_OficinaVentas and OficinaVentaModel.
                        IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_OficinaVentas, OficinaVentaModel>()).CreateMapper();
                        return mapper.Map<MeldeVio.EDMX.tbl_vtn_OficinaVentas, OficinaVentaModel>(oficinaVentaBD);
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: OficinaVentaService" + " - " +
                        "Método: ObtenerListaOficinaVentaService Parametro: IdOficinaVentas " + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Maps the model to tbl_vtn_OficinaVentas and returns true only when InsertOficinaVenta
        /// returns true. A null model, a false result and a caught exception all give false, so the
        /// caller cannot tell which one happened.
        /// </summary>
        public bool InsertarOficinaVentaService(OficinaVentaModel oficinaVentaModel)
        {
            try
            {
                if (oficinaVentaModel != null)
                {
                    IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<OficinaVentaModel, MeldeVio.EDMX.tbl_vtn_OficinaVentas>()).CreateMapper();
                    var oficinaVentaBD = mapper.Map<OficinaVentaModel, MeldeVio.EDMX.tbl_vtn_OficinaVentas>(oficinaVentaModel);

                    if (oficinaVenta.InsertOficinaVenta(oficinaVentaBD))
                    {

                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: OficinaVentaService" + " - " +
                        "Método: InsertarOficinaVentaService" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }
        /// <summary>
        /// The whole model is mapped, not just its id, and the mapped record goes to
        /// DeleteOficinaVenta. The same three cases give false as for insert.
        /// </summary>
        public bool DeleteOficinaVentaService(OficinaVentaModel oficinaVentaModel)
        {
            try
            {
                if (oficinaVentaModel != null)
                {
                    IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<OficinaVentaModel, MeldeVio.EDMX.tbl_vtn_OficinaVentas>()).CreateMapper();
                    var oficinaVentaBD = mapper.Map<OficinaVentaModel, MeldeVio.EDMX.tbl_vtn_OficinaVentas>(oficinaVentaModel);

                    if (oficinaVenta.DeleteOficinaVenta(oficinaVentaBD))
                    {

                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: OficinaVentaService" + " - " +
                        "Método: DeleteOficinaVenta" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }
        /// <summary>
        /// Follows the insert flow but ends in UpdateOficinaVenta. True comes back only when that
        /// call returns true.
        /// </summary>
        public bool UpdateOficinaVentaService(OficinaVentaModel oficinaVentaModel)
        {
            try
            {
                if (oficinaVentaModel != null)
                {
                    IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<OficinaVentaModel, MeldeVio.EDMX.tbl_vtn_OficinaVentas>()).CreateMapper();
                    var oficinaVentaBD = mapper.Map<OficinaVentaModel, MeldeVio.EDMX.tbl_vtn_OficinaVentas>(oficinaVentaModel);

                    if (oficinaVenta.UpdateOficinaVenta(oficinaVentaBD))
                    {
                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: OficinaVentaService" + " - " +
                        "Método: UpdateOficinaVenta" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

    }




}
