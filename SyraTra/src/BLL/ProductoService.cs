/*
 * Moves product records between the data-layer entity tbl_vtn_Producto and ProductoModel through
 * the Producto instance held in the producto field. Listing copies IdProducto and DeProducto by
 * hand. Single reads, inserts, deletes and updates use an AutoMapper map built inside each call.
 * Each public method catches every exception, sends the message and inner exception text to
 * InsertRalroVex on the log field, and then returns null or false, so callers learn of failures
 * only through those values.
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
    public class ProductoService
    {
        private Producto producto = new Producto();
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Builds a model for each row with only IdProducto and DeProducto set. Other model
        /// properties keep their defaults. Returns an empty list for zero rows, and null when the
        /// data layer yields null or an exception occurs.
        /// </summary>
        public List<ProductoModel> ObtenerListaProductoService()
        {
            List<ProductoModel> listaProductoModel = new List<ProductoModel>();
            try
            {
                List<tbl_vtn_Producto> listaProducto = producto.SelectProducto();
                if (listaProducto != null)
                {
                    foreach (var item in listaProducto)
                    {
                        ProductoModel productoTempModel = new ProductoModel();
                        productoTempModel.IdProducto = item.IdProducto;
                        productoTempModel.DeProducto = item.DeProducto;


                        listaProductoModel.Add(productoTempModel);
                    }
                    return listaProductoModel;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ProductoService - Método: ObtenerListaProductoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Looks up a single product by id. A null or empty IdProducto skips the data layer
        /// entirely and returns null, as does a missing row.
        /// </summary>
        public ProductoModel ObtenerListaProductoService(string IdProducto)
        {
            try
            {
                if (!String.IsNullOrEmpty(IdProducto))
                {
                    tbl_vtn_Producto queryProducto = producto.SelectProducto(IdProducto);

                    if (queryProducto != null)
                    {
                        MapperConfiguration config = new MapperConfiguration(cfg =>
                        {
                            // Unlike the list method, this maps every same-named property from
                            // entity to model. The single result can therefore carry more than the
                            // id and description.
                            cfg.CreateMap<tbl_vtn_Producto, ProductoModel>();
                        });

                        IMapper mapper = config.CreateMapper();

                        return mapper.Map<tbl_vtn_Producto, ProductoModel>(queryProducto);
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ProductoService - Método: ObtenerListaProductoService Parametro: IdProducto  - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
      
        /// <summary>
        /// Returns true only when InsertProducto reports success. A null model, a false result or
        /// any exception all give false.
        /// </summary>
        public bool InsertarProductoService(ProductoModel productoModel)
        {
            try
            {
                if (productoModel != null)
                {
                    // A new configuration and mapper are created on each call. They map same-named
                    // properties from ProductoModel onto a new tbl_vtn_Producto.
                    MapperConfiguration config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ProductoModel, tbl_vtn_Producto>();
                    });

                    IMapper mapper = config.CreateMapper();
                    var productoBD = mapper.Map<ProductoModel, tbl_vtn_Producto>(productoModel);

                    if (producto.InsertProducto(productoBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ProductoService - Método: InsertarProductoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Maps the whole model to a fresh entity and hands it to DeleteProducto. Returns true only
        /// on reported success; a null model or any exception returns false.
        /// </summary>
        public bool DeleteProductoService(ProductoModel productoModel)
        {
            try
            {
                if (productoModel != null)
                {
                    MapperConfiguration config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ProductoModel, tbl_vtn_Producto>();
                    });

                    IMapper mapper = config.CreateMapper();
                    var productoBD = mapper.Map<ProductoModel, tbl_vtn_Producto>(productoModel);

                    if (producto.DeleteProducto(productoBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ProductoService - Método: DeleteProducto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Uses the same model-to-entity mapping as insert and delete, then passes the entity to
        /// UpdateProducto, with the same true or false outcome.
        /// </summary>
        public bool UpdateProductoService(ProductoModel productoModel)
        {
            try
            {
                if (productoModel != null)
                {
                    MapperConfiguration config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ProductoModel, tbl_vtn_Producto>();
                    });

                    IMapper mapper = config.CreateMapper();
                    var productoBD = mapper.Map<ProductoModel, tbl_vtn_Producto>(productoModel);

                    if (producto.UpdateProducto(productoBD))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ProductoService - Método: UpdateProducto - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
