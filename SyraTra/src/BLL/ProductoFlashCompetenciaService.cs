/*
 * Converts flash competition product rows between the data-layer entity
 * tbl_vtn_ProdutoFlashCompetencia and ProductoFlashCompetenciaModel, including each row's linked
 * sales offices. Reads go through the ProductoFlashCompetencia instance held in productoFlash and
 * copy fields by hand into new models. Inserts and updates map the model to an entity with
 * AutoMapper, rebuild the office children by hand, then pass that entity back to productoFlash.
 * Every public method catches any exception, sends its message and inner exception text to
 * InsertRalroVex on the shared log field, and reports failure as null or false instead of
 * throwing.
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
    public class ProductoFlashCompetenciaService
    {
        /// <summary>
        /// One data-layer object is created with the service and used by every method of this
        /// instance.
        /// </summary>
        private ProductoFlashCompetencia productoFlash = new ProductoFlashCompetencia();
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Returns one model per entity row, each with its own office list. An empty source list
        /// gives an empty result list. A null result covers two cases: the data layer returned
        /// null, or a step threw.
        /// </summary>
        public List<ProductoFlashCompetenciaModel> ObtenerListaProductoFlashCompetenciaService()
        {
            List<ProductoFlashCompetenciaModel> listaProductoFlashCompetenciaModel = new List<ProductoFlashCompetenciaModel>();
            try
            {
                
                List<tbl_vtn_ProdutoFlashCompetencia> listaProducto = productoFlash.SelectProdutoFlashCompetencia();
                
                if (listaProducto != null)
                {
                    // Only Id, NombreProducto, FechaInicio, FechaFin, Habilitado and the offices
                    // are copied. Any other model properties keep their default values.
                    foreach (var item in listaProducto)
                    {
                        ProductoFlashCompetenciaModel productoTempModel = new ProductoFlashCompetenciaModel();

                        productoTempModel.Id = item.Id;
                        productoTempModel.NombreProducto = item.NombreProducto;
                        productoTempModel.FechaInicio = item.FechaInicio;
                        productoTempModel.FechaFin = item.FechaFin;
                        productoTempModel.Habilitado = item.Habilitado;

                        // A fresh list is built for each product, so models never share office
                        // lists. A product with no linked offices gets an empty list rather than
                        // null.
                        List<OficinaVentaModel> listaOficinasVenta = new List<OficinaVentaModel>();
                        foreach (var item1 in item.tbl_vtn_OficinaVentas)
                        {
                            OficinaVentaModel oficinaVentaModel = new OficinaVentaModel();
                            oficinaVentaModel.IdOficinaVentas = item1.IdOficinaVentas;
                            oficinaVentaModel.OficinaVentas = item1.OficinaVentas;
                            listaOficinasVenta.Add(oficinaVentaModel);
                        }

                        productoTempModel.ListOficinaVentas = listaOficinasVenta;

                        listaProductoFlashCompetenciaModel.Add(productoTempModel);
                    }
                    return listaProductoFlashCompetenciaModel;
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through the loop discards the partly filled list, and the
                // method falls through to return null.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ProductoFlashCompetenciaService - Método: ObtenerListaProductoFlashCompetenciaService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// This overload fetches a single row by id and copies it the same way as the list method,
        /// field by field and then office by office. It returns null when no row comes back or on
        /// any exception.
        /// </summary>
        public ProductoFlashCompetenciaModel ObtenerListaProductoFlashCompetenciaService(int idProductoFlashCompetencia)
        {
            try
            {

                tbl_vtn_ProdutoFlashCompetencia item = productoFlash.SelectProdutoFlashCompetencia(idProductoFlashCompetencia);

                if (item != null)
                {

                    ProductoFlashCompetenciaModel productoTempModel = new ProductoFlashCompetenciaModel();

                    productoTempModel.Id = item.Id;
                    productoTempModel.NombreProducto = item.NombreProducto;
                    productoTempModel.FechaInicio = item.FechaInicio;
                    productoTempModel.FechaFin = item.FechaFin;
                    productoTempModel.Habilitado = item.Habilitado;

                    List<OficinaVentaModel> listaOficinasVenta = new List<OficinaVentaModel>();
                    foreach (var item1 in item.tbl_vtn_OficinaVentas)
                    {
                        OficinaVentaModel oficinaVentaModel = new OficinaVentaModel();
                        oficinaVentaModel.IdOficinaVentas = item1.IdOficinaVentas;
                        oficinaVentaModel.OficinaVentas = item1.OficinaVentas;
                        listaOficinasVenta.Add(oficinaVentaModel);
                    }

                    productoTempModel.ListOficinaVentas = listaOficinasVenta;

                    
                    return productoTempModel;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ProductoFlashCompetenciaService - Método: ObtenerListaProductoFlashCompetenciaService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Returns true only when InsertProdutoFlashCompetencia reports success. A null model, a
        /// false result or any exception all give false.
        /// </summary>
        public bool InsertarProductoFlashCompetenciaService(ProductoFlashCompetenciaModel productoFlashCompetenciaModel)
        {
            try
            {
                if(productoFlashCompetenciaModel != null)
                {
                    // The AutoMapper configuration is built on every call. It maps same-named
                    // properties from the model to the entity.
                    MapperConfiguration config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ProductoFlashCompetenciaModel, tbl_vtn_ProdutoFlashCompetencia>();
                    });

                    IMapper mapper = config.CreateMapper();
                    var productoFlashCompetenciaBD = mapper.Map<ProductoFlashCompetenciaModel, tbl_vtn_ProdutoFlashCompetencia>(productoFlashCompetenciaModel);

                    // Each entry in ListOficinaVentas becomes a new tbl_vtn_OficinaVentas carrying
                    // only its id and name. If ListOficinaVentas is null, this loop throws; the
                    // exception is caught below and the method returns false.
                    foreach (var item in productoFlashCompetenciaModel.ListOficinaVentas)
                    {
                        tbl_vtn_OficinaVentas miOficinaVentasBD = new tbl_vtn_OficinaVentas();

                        miOficinaVentasBD.IdOficinaVentas = item.IdOficinaVentas;
                        miOficinaVentasBD.OficinaVentas = item.OficinaVentas;

                        productoFlashCompetenciaBD.tbl_vtn_OficinaVentas.Add(miOficinaVentasBD);
                    }

                    if (productoFlash.InsertProdutoFlashCompetencia(productoFlashCompetenciaBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ProductoFlashCompetenciaService - Método: InsertarProductoFlashCompetenciaService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Follows the same steps as the insert method, but the rebuilt entity and its office
        /// collection go to UpdateProdutoFlashCompetencia. The true or false result follows the
        /// same rules.
        /// </summary>
        public bool UpdateProductoFlashCompetenciaService(ProductoFlashCompetenciaModel productoFlashCompetenciaModel)
        {
            try
            {
                if (productoFlashCompetenciaModel != null)
                {
                    MapperConfiguration config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ProductoFlashCompetenciaModel, tbl_vtn_ProdutoFlashCompetencia>();
                    });

                    IMapper mapper = config.CreateMapper();
                    var productoFlashCompetenciaBD = mapper.Map<ProductoFlashCompetenciaModel, tbl_vtn_ProdutoFlashCompetencia>(productoFlashCompetenciaModel);

                    // As in the insert path, each listed office is added to the mapped entity as a
                    // new object that holds only IdOficinaVentas and OficinaVentas.
                    foreach (var item in productoFlashCompetenciaModel.ListOficinaVentas)
                    {
                        tbl_vtn_OficinaVentas miOficinaVentasBD = new tbl_vtn_OficinaVentas();

                        miOficinaVentasBD.IdOficinaVentas = item.IdOficinaVentas;
                        miOficinaVentasBD.OficinaVentas = item.OficinaVentas;

                        productoFlashCompetenciaBD.tbl_vtn_OficinaVentas.Add(miOficinaVentasBD);
                    }

                    if (productoFlash.UpdateProdutoFlashCompetencia(productoFlashCompetenciaBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception text reaches the log. The caller sees just false, with no
                // detail of which step failed.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ProductoFlashCompetenciaService - Método: UpdateProductoFlashCompetenciaService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
