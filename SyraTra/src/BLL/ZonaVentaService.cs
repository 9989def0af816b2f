/*
 * Reads sales zones through ZonaVenta and returns them as ZonaVentaModel objects. The first
 * overload returns every zone, copied field by field. The second returns a single zone looked up
 * by ID and mapped with AutoMapper. Both overloads use the same ZonaVenta and RalroVex instances
 * held by the service. Any exception is logged with its inner exception and becomes a null result,
 * so null can mean not found, no data or failure.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class ZonaVentaService
    {
        ZonaVenta zonaVenta = new ZonaVenta();
        RalroVex log = new RalroVex();

        public List<ZonaVentaModel> ObtenerListZonaVentaService()
        {
            List<ZonaVentaModel> objetoLimpio = new List<ZonaVentaModel>();
            try
            {
                var lista = zonaVenta.SelectZonaVenta();

                // If SelectZonaVenta returns null, execution falls through to return null. An
                // empty list instead produces an empty result list.
                if (lista != null)
                {
                    foreach (var item in lista)
                    {
                        ZonaVentaModel limpio = new ZonaVentaModel();
                        limpio.IdZonaVenta = item.IdZonaVenta;
                        limpio.ZonaVenta = item.ZonaVenta;

                        objetoLimpio.Add(limpio);
                    }

                    return objetoLimpio;
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ZonaVentaService - Método: ObtenerListZonaVentaService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        public ZonaVentaModel ObtenerListZonaVentaService(string IdZonaVenta)
        {
            try
            {
                // A null or empty ID skips the query and returns null.
                if (!string.IsNullOrEmpty(IdZonaVenta))
                {
                    var zonaVentaBD = zonaVenta.SelectZonaVenta(IdZonaVenta);

                    if (zonaVentaBD != null)
                    {
                        // A new mapper configuration is built on every call. AutoMapper copies the
                        // properties of tbl_vtn_ZonaVentas onto ZonaVentaModel members with
                        // matching names.
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<MeldeVio.EDMX.tbl_vtn_ZonaVentas, ZonaVentaModel>();
                        });

                        IMapper mapper = config.CreateMapper();

                        return mapper.Map<MeldeVio.EDMX.tbl_vtn_ZonaVentas, ZonaVentaModel>(zonaVentaBD);
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ZonaVentaService - Método: ObtenerListaZonaVentaService Parametro: IdZonaVenta  - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));

            }
            return null;
        }
    }
}
