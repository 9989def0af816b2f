/*
 * Wraps a MeldeVio.BLL.Pedido object for listing, single lookup, insert, delete and update of
 * orders as PedidoModel. Every method maps with an AutoMapper configuration built inside the call,
 * the list method included. Exceptions in each try block are logged through InsertRalroVex and
 * swallowed, so failures appear to callers only as null or false. The data object and the log are
 * the only shared state, and no call order is required.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class PedidoService
    {
        /// <summary>
        /// One MeldeVio.BLL.Pedido per service instance, used by every method below.
        /// </summary>
        MeldeVio.BLL.Pedido pedido = new MeldeVio.BLL.Pedido();

        private RalroVex log = new RalroVex();

        /// <summary>
        /// Returns every order mapped to PedidoModel. An empty result maps to an empty list; null
        /// comes back when SelectPedido() returns null or an exception is caught.
        /// </summary>
        public List<PedidoModel> ObtenerListaPedidoService()
        {
            try
            {
                var obtenerLista = pedido.SelectPedido();
                if (obtenerLista != null)
                {
                    IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_Pedido, PedidoModel>()).CreateMapper();
                    // Maps the whole list in one call, so each element gets every member with a
                    // matching name, not just a hand-picked pair of fields.
                    return mapper.Map<List<MeldeVio.EDMX.tbl_vtn_Pedido>, List<PedidoModel>>(obtenerLista);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: PedidoService" + " - " +
                        "Método: ObtenerListaPedidoService" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

         /// <summary>
         /// Ids below 1, such as 0 or -5, return null without calling SelectPedido; only positive
         /// ids are looked up, and a missing order also gives null.
         /// </summary>
         public PedidoModel ObtenerListaPedidoService(long IdPedido)
        {
            try
            {
                if (IdPedido >= 1)
                {
                    var pedidoBD = pedido.SelectPedido(IdPedido);
                    if (pedidoBD != null)
                    {
                        // The map is declared from tbl_vtn_Pedido to PedidoModel only; the write
                        // methods below build the reverse map separately.
                        IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_Pedido, PedidoModel>()).CreateMapper();
                        return mapper.Map<MeldeVio.EDMX.tbl_vtn_Pedido, PedidoModel>(pedidoBD);
                    }
                }

            }
            catch (Exception ex)
            {
                // Written before falling through to return null, so the caller sees the same
                // result as for an id that does not exist.
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: PedidoService" + " - " +
                        "Método: ObtenerListaPedidoService Parametro: IdPedido " + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Maps the model to tbl_vtn_Pedido and returns true only when InsertPedido returns true. A
        /// null model, a false result and a caught exception all give false.
        /// </summary>
        public bool InsertarPedidoService(PedidoModel pedidoModel)
        {
            try
            {
                if (pedidoModel != null)
                {
                    IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<PedidoModel, MeldeVio.EDMX.tbl_vtn_Pedido>()).CreateMapper();
                    var pedidoBD = mapper.Map<PedidoModel, MeldeVio.EDMX.tbl_vtn_Pedido>(pedidoModel);

                    if (pedido.InsertPedido(pedidoBD))
                    {

                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: PedidoService" + " - " +
                        "Método: InsertarPedidoService" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }
        /// <summary>
        /// Passes the complete mapped order to DeletePedido. Its boolean result is returned unless
        /// the model is null or an exception is caught, both of which give false.
        /// </summary>
        public bool DeletePedidoService(PedidoModel pedidoModel)
        {
            try
            {
                if (pedidoModel != null)
                {
                    IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<PedidoModel, MeldeVio.EDMX.tbl_vtn_Pedido>()).CreateMapper();
                    var pedidoBD = mapper.Map<PedidoModel, MeldeVio.EDMX.tbl_vtn_Pedido>(pedidoModel);

                    if (pedido.DeletePedido(pedidoBD))
                    {

                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: PedidoService" + " - " +
                        "Método: DeletePedido" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }
        /// <summary>
        /// Same flow ending in UpdatePedido. True only when that call returns true, and false in
        /// every other case.
        /// </summary>
        public bool UpdatePedidoService(PedidoModel pedidoModel)
        {
            try
            {
                if (pedidoModel != null)
                {
                    IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<PedidoModel, MeldeVio.EDMX.tbl_vtn_Pedido>()).CreateMapper();
                    var pedidoBD = mapper.Map<PedidoModel, MeldeVio.EDMX.tbl_vtn_Pedido>(pedidoModel);

                    if (pedido.UpdatePedido(pedidoBD))
                    {
                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: PedidoService" + " - " +
                        "Método: UpdatePedido" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

    }




}
