/*
 * Handles return records. A batch of DevolucionModel objects is time-stamped, mapped to
 * tbl_vtn_VentaDevolucion entities and inserted together with one IMEI. Two thin wrappers check an
 * IMEI and record a return for an order id. Each method checks its input, forwards to the MeldeVio
 * Devolucion data layer, and logs exceptions before returning false.
 */
using AutoMapper;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using MeldeVio.Model;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class DevolucionService
    {
        Devolucion _devolucion = new Devolucion();
        RalroVex log = new RalroVex();
        /// <summary>
        /// Inserts the whole batch in one data-layer call; true only when the data layer accepts
        /// it, false on null input or exception.
        /// </summary>
        public bool InsertarVentaDevolucion(List<SyraTra.Model.DevolucionModel> devolucionModel)
        {
            List<MeldeVio.EDMX.tbl_vtn_VentaDevolucion> listVentaDevolucionBD = new List<MeldeVio.EDMX.tbl_vtn_VentaDevolucion>();
            try
            {
                string IMEI = string.Empty;
                if (devolucionModel != null)
                {
                    foreach(var venta in devolucionModel)
                    {
                        // Written on the caller's model before mapping, so both the entity and the
                        // caller's own object carry the server's local receive time.
                        venta.FechaRecibo = DateTime.Now;
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<SyraTra.Model.DevolucionModel, MeldeVio.EDMX.tbl_vtn_VentaDevolucion>();
                        });
                        var mapper = config.CreateMapper();
                        listVentaDevolucionBD.Add(mapper.Map<SyraTra.Model.DevolucionModel, MeldeVio.EDMX.tbl_vtn_VentaDevolucion>(venta));
                        // Overwritten on each pass, so the data layer receives the IMEI of the
                        // last item only; an empty list sends no records and an empty IMEI.
                        IMEI = venta.IMEI;
                    }
                    if (_devolucion.InsertVentaDevoucion(listVentaDevolucionBD, IMEI))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: DevolucionService - Método: InsertarVentaDevolucionService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// A null or empty IMEI returns false without a query; otherwise the data layer's answer is
        /// passed back unchanged.
        /// </summary>
        public bool SelectIMEI(string IMEI)
        {
            try
            {
                if (!string.IsNullOrEmpty(IMEI))
                    return _devolucion.SelectIMEI(IMEI);
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: DevolucionService - Método: SelectIMEI - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Only positive order ids reach the data layer. Zero or negative ids, like caught
        /// exceptions, give false.
        /// </summary>
        public bool insertReturnApp(long idpedido, DateTime fecha)
        {
            try
            {
                if (idpedido > 0)
                    return _devolucion.insertReturnApp(idpedido, fecha);
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: DevolucionService - Método: insertReturnApp - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
