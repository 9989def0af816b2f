/*
 * Offers the same five operations as the sales office service, here for sales organisations
 * through a MeldeVio.BLL.OrganizacionVenta object. Records are turned into OrganizacionVentaModel
 * by copying two fields in the list method and by AutoMapper elsewhere, with the mapping set up
 * again on every call. Any exception inside a try block is written through InsertRalroVex and
 * swallowed. Callers therefore get null from the reads and false from the writes for every kind of
 * failure. Nothing has to be called first.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class OrganizacionVentaService
    {
        /// <summary>
        /// Created with the service and reused by all of its methods, so every call on one instance
        /// goes through this same object.
        /// </summary>
        MeldeVio.BLL.OrganizacionVenta organizacionVenta = new MeldeVio.BLL.OrganizacionVenta();

        /// <summary>
        /// Target for the error messages built in each catch block.
        /// </summary>
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Builds a new list from SelectOrganizacionVenta(). Zero records give an empty list, not
        /// null; null only comes back when the data call returns null or throws.
        /// </summary>
        public List<OrganizacionVentaModel> ObtenerListaOrganizacionVentaService()
        {
            List<OrganizacionVentaModel> listaOrganizacionVentaModel = new List<OrganizacionVentaModel>();
            try
            {
                var obtenerLista = organizacionVenta.SelectOrganizacionVenta();
                if (obtenerLista != null)
                {
                    foreach (var item in obtenerLista)
                    {
                      // Each element gets just IdOrganizacionVentas and OrganizacionVentas; other
                      // model properties stay at their defaults in list results.
                      var datosOrganizacionVentaModel = new OrganizacionVentaModel();
            
                    datosOrganizacionVentaModel.IdOrganizacionVentas = item.IdOrganizacionVentas;
datosOrganizacionVentaModel.OrganizacionVentas = item.OrganizacionVentas;

                        listaOrganizacionVentaModel.Add(datosOrganizacionVentaModel);
                    }

                    // When obtenerLista is null this return is skipped and the method ends with
                    // null.
                    return listaOrganizacionVentaModel;
                }
            }
            catch (Exception ex)
            {
                // After this message is written, control reaches return null, so a failed read
                // looks the same to the caller as a null result.
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: OrganizacionVentaService" + " - " +
                        "Método: ObtenerListaOrganizacionVentaService" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

         /// <summary>
         /// Fetches one organisation by id string. For example, "" or null returns null at once
         /// without reaching SelectOrganizacionVenta, while "  " is passed on as is. No match also
         /// gives null.
         /// </summary>
         public OrganizacionVentaModel ObtenerListaOrganizacionVentaService(string IdOrganizacionVentas)
        {
            try
            {
                if (!string.IsNullOrEmpty(IdOrganizacionVentas))
                {
                    var organizacionVentaBD = organizacionVenta.SelectOrganizacionVenta(IdOrganizacionVentas);
                    if (organizacionVentaBD != null)
                    {
                        // The map is declared from tbl_vtn_OrganizacionVentas to
                        // OrganizacionVentaModel only, so it serves this read and not the writes
                        // below, which declare the reverse direction.
                        IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_OrganizacionVentas, OrganizacionVentaModel>()).CreateMapper();
                        return mapper.Map<MeldeVio.EDMX.tbl_vtn_OrganizacionVentas, OrganizacionVentaModel>(organizacionVentaBD);
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: OrganizacionVentaService" + " - " +
                        "Método: ObtenerListaOrganizacionVentaService Parametro: IdOrganizacionVentas " + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Converts the model to tbl_vtn_OrganizacionVentas and reports the result of
        /// InsertOrganizacionVenta. A null model or a caught exception also gives false.
        /// </summary>
        public bool InsertarOrganizacionVentaService(OrganizacionVentaModel organizacionVentaModel)
        {
            try
            {
                if (organizacionVentaModel != null)
                {
                    // Maps OrganizacionVentaModel to tbl_vtn_OrganizacionVentas by matching member
                    // names; this configuration is rebuilt on every call.
                    IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<OrganizacionVentaModel, MeldeVio.EDMX.tbl_vtn_OrganizacionVentas>()).CreateMapper();
                    var organizacionVentaBD = mapper.Map<OrganizacionVentaModel, MeldeVio.EDMX.tbl_vtn_OrganizacionVentas>(organizacionVentaModel);

                    if (organizacionVenta.InsertOrganizacionVenta(organizacionVentaBD))
                    {

                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: OrganizacionVentaService" + " - " +
                        "Método: InsertarOrganizacionVentaService" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }
        /// <summary>
        /// Hands the complete mapped record to DeleteOrganizacionVenta. True only when that call
        /// returns true; a null model, a false result and a caught exception all give false.
        /// </summary>
        public bool DeleteOrganizacionVentaService(OrganizacionVentaModel organizacionVentaModel)
        {
            try
            {
                if (organizacionVentaModel != null)
                {
                    IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<OrganizacionVentaModel, MeldeVio.EDMX.tbl_vtn_OrganizacionVentas>()).CreateMapper();
                    var organizacionVentaBD = mapper.Map<OrganizacionVentaModel, MeldeVio.EDMX.tbl_vtn_OrganizacionVentas>(organizacionVentaModel);

                    if (organizacionVenta.DeleteOrganizacionVenta(organizacionVentaBD))
                    {

                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: OrganizacionVentaService" + " - " +
                        "Método: DeleteOrganizacionVenta" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }
        /// <summary>
        /// Same pattern ending in UpdateOrganizacionVenta; its boolean result becomes the method's
        /// result unless an exception was caught.
        /// </summary>
        public bool UpdateOrganizacionVentaService(OrganizacionVentaModel organizacionVentaModel)
        {
            try
            {
                if (organizacionVentaModel != null)
                {
                    IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<OrganizacionVentaModel, MeldeVio.EDMX.tbl_vtn_OrganizacionVentas>()).CreateMapper();
                    var organizacionVentaBD = mapper.Map<OrganizacionVentaModel, MeldeVio.EDMX.tbl_vtn_OrganizacionVentas>(organizacionVentaModel);

                    if (organizacionVenta.UpdateOrganizacionVenta(organizacionVentaBD))
                    {
                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: OrganizacionVentaService" + " - " +
                        "Método: UpdateOrganizacionVenta" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

    }




}
