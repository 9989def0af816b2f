/*
 * Fetches inventory rows for a pair of warehouse and distribution center ids through
 * MeldeVio.BLL.Inventario and converts each vw_vtn_Inventarios row to InventarioModel with
 * AutoMapper. Both ids must be non-empty, or the method returns null without querying. A null list
 * from the data layer also gives null, an empty list gives an empty list, and a caught exception
 * is passed with both ids to log.InsertRalroVex before null is returned.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using SyraTra.Model;
using MeldeVio.EDMX;

namespace SyraTra.BLL
{
    public class InventarioService
    {
        MeldeVio.BLL.Inventario _inventario = new MeldeVio.BLL.Inventario();
        MeldeVio.BLL.Log.RalroVex log  = new MeldeVio.BLL.Log.RalroVex();
        /// <summary>
        /// Programa: Blll : ObtenerListaInventarioService
        /// Objetivo: Este metodo se encarga de invocar el metodo que realiza la busqueda de inventario en base a los parametro idAlmacen y idCentroDistribucion  
        /// Creado : 05/11/2018
        /// Modificado : NA
        /// </summary>
        /// <param name="idAlmacen">idAlmacen</param>
        /// <param name="idCentroDistribucion"> idCentroDistribucion</param>
        /// <returns> listado de modelinventario</returns>
        public List<InventarioModel> ObtenerListaInventarioService(string idAlmacen, string idCentroDistribucion)
        {
            List<InventarioModel> listInventarioModel = new List<InventarioModel>();
            try
            {
                // Both ids are required: for example, idAlmacen "A1" with an empty
                // idCentroDistribucion never reaches the data layer and ends in null.
                if (!string.IsNullOrEmpty(idAlmacen) && !string.IsNullOrEmpty(idCentroDistribucion) )
                {
                    List<vw_vtn_Inventarios> listInventario = _inventario.SelectInventario(idAlmacen, idCentroDistribucion); 
                    if (listInventario != null)
                    {
                       

                        foreach (vw_vtn_Inventarios inventario in listInventario)
                        {
                            // A new mapping configuration is built for each row; properties are
                            // copied by matching names between the view type and the model.
                            var config = new MapperConfiguration(cfg =>
                            {
                                cfg.CreateMap<vw_vtn_Inventarios, InventarioModel>();
                            });
                            var mapper = config.CreateMapper();

                            listInventarioModel.Add(mapper.Map<vw_vtn_Inventarios, InventarioModel>(inventario));

                        }
                        return listInventarioModel;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message includes both ids so the failing query can be traced.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: InventarioService - Método: ObtenerListaInventarioService Parametro: IdAlmacen: " + idAlmacen + " idCentroDistribucion: " + idCentroDistribucion + "  - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
                
            }
            
            // Reached for an empty id, a null list from the data layer or a caught exception.
            return null;
        }
    }
}
