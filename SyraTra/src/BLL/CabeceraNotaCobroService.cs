/*
 * Builds payment-note header lists and reports by reading header and detail rows through the
 * MeldeVio BLL objects held in the fields and copying them into SyraTra model types with
 * AutoMapper. The two report methods first narrow the headers with the filter model, then attach
 * each header's details, filling DeEdicionMedios by going from the detail to its order and from
 * the order to its media edition. The audit report also keeps only headers tied to orders that
 * appear in more than one detail, and sets each detail's EstadoEnvio from order-error relations.
 * Each public method catches any exception, logs it through the log field and returns null, so
 * callers get null both on failure and when the data layer returns nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;

using SyraTra.Model;

namespace SyraTra.BLL
{
    public class CabeceraNotaCobroService
    {
        /// <summary>
        /// Each service instance creates its own set of BLL collaborators, and all methods of that
        /// instance share them.
        /// </summary>
        private MeldeVio.BLL.CabeceraNotaCobro cabeceraNotaCobro = new MeldeVio.BLL.CabeceraNotaCobro();
        private MeldeVio.BLL.DetalleNotaCobro detalleNotaCobro = new MeldeVio.BLL.DetalleNotaCobro();
        private MeldeVio.BLL.Pedido pedido = new MeldeVio.BLL.Pedido();
        private MeldeVio.BLL.RelacionPedidoError relacionPedidoErrores = new MeldeVio.BLL.RelacionPedidoError();
        private MeldeVio.BLL.EdicionMedios edicionMedios = new MeldeVio.BLL.EdicionMedios();
        /// <summary>
        /// Written to only from the catch blocks, so a failure shows up to callers as a null result
        /// plus a logged message.
        /// </summary>
        private MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();


        /// <summary>
        /// Returns every header mapped to CabeceraNotaCobroModel, an empty list when the data layer
        /// returns no rows, and null when it returns null or throws.
        /// </summary>
        public List<CabeceraNotaCobroModel> ObtenerListCabeceraNotaCobroService()
        {
            List<CabeceraNotaCobroModel> list = new List<CabeceraNotaCobroModel>();
            try
            {
                var lista = cabeceraNotaCobro.SelectCabeceraNotaCobro();
                if (lista != null)
                {
                    foreach (var info in lista)
                    {
                        CabeceraNotaCobroModel model = new CabeceraNotaCobroModel();

                        // A new mapper configuration is built for each row; AutoMapper then copies
                        // members whose names match between the entity and the model.
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_CabeceraNotaCobro, CabeceraNotaCobroModel>();

                        });
                        IMapper iMapper = config.CreateMapper();
                        model = iMapper.Map<MeldeVio.EDMX.tbl_vtn_CabeceraNotaCobro, CabeceraNotaCobroModel>(info);
                        list.Add(model);

                    }
                    // This return sits inside the null check, so a null result from
                    // SelectCabeceraNotaCobro falls through to the final return null.
                    return list;
                }
            }
            catch (Exception e)
            {
                // The message records the method name, the exception message and the inner
                // exception's full text, or the fixed text when there is none.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CabeceraNotaCobroService - Método: ObtenerListCabeceraNotaCobroService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// Looks up a single header by its print-support id; zero or negative ids skip the lookup
        /// and return null, as does a header that is not found.
        /// </summary>
        public CabeceraNotaCobroModel ObtenerListCabeceraNotaCobroService(int IdSoporteImpresion)
        {
            try
            {
                if (IdSoporteImpresion > 0)
                {
                    var item = cabeceraNotaCobro.SelectCabeceraNotaCobro(IdSoporteImpresion);
                    if (item != null)
                    {

                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_CabeceraNotaCobro, CabeceraNotaCobroModel>();

                        });
                        IMapper iMapper = config.CreateMapper();
                        return iMapper.Map<MeldeVio.EDMX.tbl_vtn_CabeceraNotaCobro, CabeceraNotaCobroModel>(item);

                    }
                }



            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CabeceraNotaCobroService - Método: ObtenerListCabeceraNotaCobroService Parametro: IdSoporteImpresionModel  - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// Report of headers filtered by user, client and print date, where each header carries its
        /// details filtered by publication date; a header left with no details is left out of the
        /// result.
        /// </summary>
        public List<ReporteConsultaNotaCobroModel> ObtenerListReporteNotaCobroService(FiltroReporteNotaCobroModel filtroReporteNotaCobroModel)
        {
            List<ReporteConsultaNotaCobroModel> list = new List<ReporteConsultaNotaCobroModel>();
            try
            {
                var lista = cabeceraNotaCobro.SelectCabeceraNotaCobro();
                if (lista != null)
                {
                    //Se aplican filtros a la busqueda
                    #region filtros
                    if (filtroReporteNotaCobroModel.CedulaUsuario != null && filtroReporteNotaCobroModel.CedulaUsuario.Count() > 0)
                    {
                        // A null or empty CedulaUsuario list applies no filter; otherwise only
                        // headers whose Usuario is in the list remain. The client filter below
                        // works the same way on IdCliente.
                        lista = lista.Where(UM => filtroReporteNotaCobroModel.CedulaUsuario.Contains(UM.Usuario)).ToList();
                    }

                    if (filtroReporteNotaCobroModel.DestinatarioMercancia != null && filtroReporteNotaCobroModel.DestinatarioMercancia.Count() > 0)
                    {
                        lista = lista.Where(UM => filtroReporteNotaCobroModel.DestinatarioMercancia.Contains(UM.IdCliente)).ToList();
                    }

                    if (filtroReporteNotaCobroModel.FechaInicioImpresion != null)
                    {
                        // Both print-date bounds are inclusive, and each is applied only when it
                        // is set: with a start of day 1 and an end of day 10, headers dated day 1
                        // and day 10 are kept.
                        lista = lista.Where(lt => lt.Fecha >= filtroReporteNotaCobroModel.FechaInicioImpresion).ToList();
                    }

                    if (filtroReporteNotaCobroModel.FechaFinImpresion != null)
                    {
                        lista = lista.Where(lt => lt.Fecha <= filtroReporteNotaCobroModel.FechaFinImpresion).ToList();
                    }
                    #endregion filtros

                    // The filters above have already run on the full header list in memory, so
                    // everything from here on handles only headers that passed them.
                    foreach (var info in lista)
                    {
                        ReporteConsultaNotaCobroModel model = new ReporteConsultaNotaCobroModel();

                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_CabeceraNotaCobro, ReporteConsultaNotaCobroModel>();

                        });
                        IMapper iMapper = config.CreateMapper();
                        model = iMapper.Map<MeldeVio.EDMX.tbl_vtn_CabeceraNotaCobro, ReporteConsultaNotaCobroModel>(info);

                        // IdSoporteImpresion.Value throws if the header has no id; the catch below
                        // then logs it and the whole report returns null rather than a partial
                        // list.
                        var detalles = detalleNotaCobro.SelectDetalleNotaCobro(info.IdSoporteImpresion.Value);

                        // The publication-date bounds act on the details of each header, not on
                        // the header itself, and are inclusive like the print-date bounds.
                        if (filtroReporteNotaCobroModel.FechaInicioPublicacion != null)
                        {
                            detalles = detalles.Where(d => d.FechaPublicacion >= filtroReporteNotaCobroModel.FechaInicioPublicacion).ToList();
                        }

                        if (filtroReporteNotaCobroModel.FechaFinPublicacion != null)
                        {
                            detalles = detalles.Where(d => d.FechaPublicacion <= filtroReporteNotaCobroModel.FechaFinPublicacion).ToList();
                        }

                        // Only headers that still have details are added: if a header has three
                        // details and none falls inside the publication range, the header is
                        // dropped from the report.
                        if (detalles != null && detalles.Count > 0)
                        {
                            List<DetalleNotaCobroModel> lstDetalle = new List<DetalleNotaCobroModel>();
                            foreach (var d in detalles)
                            {
                                DetalleNotaCobroModel detalleModel = new DetalleNotaCobroModel();

                                var configD = new MapperConfiguration(cfg =>
                                {
                                    cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_DetalleNotaCobro, DetalleNotaCobroModel>();

                                });
                                IMapper iMapperD = configD.CreateMapper();
                                detalleModel = iMapperD.Map<MeldeVio.EDMX.tbl_vtn_DetalleNotaCobro, DetalleNotaCobroModel>(d);

                                // The media-edition name is found through two lookups, detail to
                                // order and order to edition; if either is missing,
                                // DeEdicionMedios keeps whatever value the mapping gave it.
                                var infoPedido = pedido.SelectPedido((long)d.IdPedido.Value);

                                if (infoPedido != null)
                                {
                                    var edicionMedio = edicionMedios.SelectEdicionMedios(infoPedido.IdEdicionMedios);
                                    if (edicionMedio != null)
                                    {
                                        detalleModel.DeEdicionMedios = edicionMedio.DeEdicionMedios;
                                    }
                                }

                                lstDetalle.Add(detalleModel);
                            }

                            model.Detalle = lstDetalle;

                            list.Add(model);
                        }
                    }

                    // The result is a new list copied from the one built above.
                    return list.ToList();
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CabeceraNotaCobroService - Método: ObtenerListCabeceraNotaCobroService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }


        /// <summary>
        /// Audit version of the report: after the same header filters, it keeps only headers whose
        /// print supports share an order with another detail, and it marks each detail's send state
        /// from the order-error relations.
        /// </summary>
        public List<ReporteConsultaNotaCobroModel> ObtenerListReporteAuditoriaNotaCobroService(FiltroReporteNotaCobroModel filtroReporteNotaCobroModel)
        {
            List<ReporteConsultaNotaCobroModel> list = new List<ReporteConsultaNotaCobroModel>();
            try
            {
                var lista = cabeceraNotaCobro.SelectCabeceraNotaCobro();
                if (lista != null)
                {
                    //Se aplican filtros a la busqueda
                    #region filtros
                    if (filtroReporteNotaCobroModel.CedulaUsuario != null && filtroReporteNotaCobroModel.CedulaUsuario.Count() > 0)
                    {
                        lista = lista.Where(UM => filtroReporteNotaCobroModel.CedulaUsuario.Contains(UM.Usuario)).ToList();
                    }

                    if (filtroReporteNotaCobroModel.DestinatarioMercancia != null && filtroReporteNotaCobroModel.DestinatarioMercancia.Count() > 0)
                    {
                        lista = lista.Where(UM => filtroReporteNotaCobroModel.DestinatarioMercancia.Contains(UM.IdCliente)).ToList();
                    }

                    if (filtroReporteNotaCobroModel.FechaInicioImpresion != null)
                    {
                        lista = lista.Where(lt => lt.Fecha >= filtroReporteNotaCobroModel.FechaInicioImpresion).ToList();
                    }

                    if (filtroReporteNotaCobroModel.FechaFinImpresion != null)
                    {
                        lista = lista.Where(lt => lt.Fecha <= filtroReporteNotaCobroModel.FechaFinImpresion).ToList();
                    }
                    #endregion filtros

                    // Collects the print-support ids of the filtered headers so that their details
                    // can be fetched in one call.
                    var IdSoportesImpresion = lista.Select(lt => lt.IdSoporteImpresion).ToList();

                    // Groups those details by IdPedido and keeps the orders that occur more than
                    // once, then fetches the details for those orders. Example: order 7 appears
                    // under supports 3 and 5 and order 8 only under support 3, so only order 7 is
                    // kept.
                    var detalleNotaCobroSiEnvio = detalleNotaCobro.SelectDetalleNotaCobro(
                        detalleNotaCobro.SelectDetalleNotaCobro(IdSoportesImpresion)
                        .GroupBy(info => info.IdPedido)
                        .Where(g => g.Count() > 1)
                        .Select(g => g.Key).ToList());

                    // The support ids are replaced by those found on the details of the repeated
                    // orders; in the example above this gives supports 3 and 5.
                    IdSoportesImpresion = detalleNotaCobroSiEnvio.Select(d => d.IdSoporteImpresion).ToList();

                    // Intersecting with the already filtered headers means a support returned for
                    // a repeated order still appears only if it passed the user, client and date
                    // filters.
                    lista = lista.Where(UM => IdSoportesImpresion.Contains(UM.IdSoporteImpresion)).ToList();

                    foreach (var info in lista)
                    {
                        ReporteConsultaNotaCobroModel model = new ReporteConsultaNotaCobroModel();

                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_CabeceraNotaCobro, ReporteConsultaNotaCobroModel>();
                        });
                        IMapper iMapper = config.CreateMapper();
                        model = iMapper.Map<MeldeVio.EDMX.tbl_vtn_CabeceraNotaCobro, ReporteConsultaNotaCobroModel>(info);

                        var detalles = detalleNotaCobro.SelectDetalleNotaCobro(info.IdSoporteImpresion.Value);

                        if (filtroReporteNotaCobroModel.FechaInicioPublicacion != null)
                        {
                            detalles = detalles.Where(d => d.FechaPublicacion >= filtroReporteNotaCobroModel.FechaInicioPublicacion).ToList();
                        }

                        if (filtroReporteNotaCobroModel.FechaFinPublicacion != null)
                        {
                            detalles = detalles.Where(d => d.FechaPublicacion <= filtroReporteNotaCobroModel.FechaFinPublicacion).ToList();
                        }

                        if (detalles != null && detalles.Count > 0)
                        {
                            List<DetalleNotaCobroModel> lstDetalle = new List<DetalleNotaCobroModel>();
                            foreach (var d in detalles)
                            {
                                DetalleNotaCobroModel detalleModel = new DetalleNotaCobroModel();
                                var configD = new MapperConfiguration(cfg =>
                                {
                                    cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_DetalleNotaCobro, DetalleNotaCobroModel>();

                                });
                                IMapper iMapperD = configD.CreateMapper();
                                detalleModel = iMapperD.Map<MeldeVio.EDMX.tbl_vtn_DetalleNotaCobro, DetalleNotaCobroModel>(d);


                                var infoPedido = pedido.SelectPedido((long)d.IdPedido.Value);
                                if (infoPedido != null)
                                {
                                    var edicionMedio = edicionMedios.SelectEdicionMedios(infoPedido.IdEdicionMedios);
                                    if (edicionMedio != null)
                                    {
                                        detalleModel.DeEdicionMedios = edicionMedio.DeEdicionMedios;
                                    }
                                }

                                // The order id is cast to int here, whereas the pedido lookup
                                // above casts it to long.
                                var lrpe = relacionPedidoErrores.SelectRelacionPedidoError(model.IdSoporteImpresion.Value, (int)d.IdPedido.Value);

                                if (lrpe != null)
                                {
                                    // A relation that names this support as sent sets EstadoEnvio
                                    // to true; when no relation matches either check, EstadoEnvio
                                    // keeps its mapped value.
                                    if (lrpe.Where(pe => pe.SoporteEnviado == model.IdSoporteImpresion.Value).Count() > 0)
                                    {
                                        detalleModel.EstadoEnvio = true;
                                    }
                                    // This check runs after the sent check, so when relations list
                                    // the support as both sent and not sent, EstadoEnvio ends as
                                    // false.
                                    if (lrpe.Where(pe => pe.SoporteNoEnviado == model.IdSoporteImpresion.Value).Count() > 0)
                                    {
                                        detalleModel.EstadoEnvio = false;
                                    }
                                }

                                lstDetalle.Add(detalleModel);
                            }

                            model.Detalle = lstDetalle;

                            // As in the main report, a header is added only when at least one
                            // detail is left after the publication-date filter.
                            list.Add(model);
                        }
                    }

                    // The list is returned as built; an empty list means nothing passed the
                    // filters, while null means the data layer returned null or an exception was
                    // logged.
                    return list;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CabeceraNotaCobroService - Método: ObtenerListCabeceraNotaCobroService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }


    }
}
