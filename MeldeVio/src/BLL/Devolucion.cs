/*
 * Sorts returns sent from the mobile app into one of three tables. InsertVentaDevoucion runs
 * inside one TransactionScope and, for each return, calls SelectIMEI and then insertReturnApp,
 * each of which opens its own context while the scope is active. A known IMEI whose order is
 * inside its return window, or has no window, goes to tbl_vtn_VentaDevolucion. A known IMEI
 * outside the window goes to the out-of-range table, and an unknown IMEI goes to the invalid-IMEI
 * table. Errors are logged through the shared RalroVex field and reported as false.
 */
namespace MeldeVio.BLL
{
    using AutoMapper;
    using MeldeVio.BLL.Log;
    using MeldeVio.EDMX;
    using MeldeVio.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Transactions;

    public class Devolucion
    {
        /// <summary>
        /// Se hace la insercion de las devoluciones de tiendas generadas en la aplicación movil
        /// </summary>
        /// <param name="ventaDevolucion"></param>
        /// <param name="IMEI"></param>
        /// <returns></returns>
        public bool InsertVentaDevoucion(List<tbl_vtn_VentaDevolucion> ventaDevolucion, string IMEI)
        {

            // Any exception in the loop skips scope.Complete, so disposing the scope rolls back
            // every return saved so far in this call, and the method returns false.
            try
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    using (ist_ralnenoEntities dataBaseLORVARA = new ist_ralnenoEntities())
                    {
                        // A null list or an empty IMEI falls through without completing the scope,
                        // and the method returns false; an empty list commits nothing and returns
                        // true.
                        if (ventaDevolucion != null && !String.IsNullOrEmpty(IMEI))
                        {
                            foreach (tbl_vtn_VentaDevolucion vdev in ventaDevolucion)
                            {
                                if (SelectIMEI(IMEI))
                                {
                                    // Only IdPedido and the server's current time decide this, so
                                    // the window is judged by when the return arrives, not by any
                                    // date inside vdev.
                                    if (insertReturnApp(Convert.ToInt64(vdev.IdPedido), DateTime.Now))
                                    {
                                        dataBaseLORVARA.tbl_vtn_VentaDevolucion.Add(vdev);
                                        dataBaseLORVARA.SaveChanges();
                                    }
                                    else
                                    {
                                        // The return is copied into the out-of-range entity by a
                                        // mapper built for this one item; this SaveChanges stays
                                        // uncommitted until scope.Complete.
                                        tbl_vtn_ventadevolucionFueraParametro devdf = new MapperConfiguration(cfg => cfg.CreateMap<tbl_vtn_VentaDevolucion, tbl_vtn_ventadevolucionFueraParametro>()).CreateMapper().Map<tbl_vtn_VentaDevolucion, tbl_vtn_ventadevolucionFueraParametro>(vdev);
                                        dataBaseLORVARA.tbl_vtn_ventadevolucionFueraParametro.Add(devdf);
                                        dataBaseLORVARA.SaveChanges();
                                    }

                                }
                                else
                                {
                                    // Returns from an unregistered IMEI are kept in their own
                                    // table rather than dropped, copied by a mapper built per
                                    // item.
                                    tbl_vtn_ventadevolucionIMEIInvalido devIVM = new MapperConfiguration(cfg => cfg.CreateMap<tbl_vtn_VentaDevolucion, tbl_vtn_ventadevolucionIMEIInvalido>()).CreateMapper().Map<tbl_vtn_VentaDevolucion, tbl_vtn_ventadevolucionIMEIInvalido>(vdev);
                                    dataBaseLORVARA.tbl_vtn_ventadevolucionIMEIInvalido.Add(devIVM);
                                    dataBaseLORVARA.SaveChanges();
                                }
                            }
                            scope.Complete();
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Devolucion - Método: InsertVentaDevoucion - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        /// <summary>
        /// True only when some tbl_vtn_UsuarioMovil row has this IMEI; no match and any query error
        /// both give false, so a database fault reads as an unknown device.
        /// </summary>
        public bool SelectIMEI(string IMEI)
        {
            try
            {
                using (ist_ralnenoEntities dataBaseLORVARA = new ist_ralnenoEntities())
                {
                    if (dataBaseLORVARA.tbl_vtn_UsuarioMovil.Where(um => um.IMEI == IMEI).FirstOrDefault() != null)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Devolucion - Método: SelectIMEI - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        /// <summary>
        /// Este metodo se encarga de validar si las fechas que se estan ingresando estan con el rango de
        /// fechas de devoluciones para los cual se realiza la venta.
        /// </summary>
        /// <param name="idpedido"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public bool insertReturnApp(Int64 idpedido, DateTime fecha)   
        {

            try
            {
                using (ist_ralnenoEntities dataBaseLORVARA = new ist_ralnenoEntities())
                {

                    // The window is found by matching the order's IdEdicionMedios,
                    // IdCanalDistribucion and IdOrganizacionVentas; if several windows match,
                    // FirstOrDefault takes one with no ordering applied.
                    tbl_vtn_FechasDevolucion fDevolucion = (from fd in dataBaseLORVARA.tbl_vtn_FechasDevolucion
                                                            join p in dataBaseLORVARA.tbl_vtn_Pedido on new { fd.IdEdicionMedios, fd.IdCanalDistribucion, fd.IdOrganizacionVentas } equals new { p.IdEdicionMedios, p.IdCanalDistribucion, p.IdOrganizacionVentas }
                                                            where p.Id == idpedido
                                                            select fd).FirstOrDefault();

                    if (fDevolucion != null)
                    {
                        DateTime fechaInicioDevolucion = Convert.ToDateTime(fDevolucion.FechaInicioDevolucion);
                        DateTime fechaFinDevolucion = Convert.ToDateTime(fDevolucion.FechaFinDevolucion);

                        // Both bounds are exclusive: a fecha equal to FechaInicioDevolucion or
                        // FechaFinDevolucion gives false, and the return is filed as out of range.
                        if (fecha > fechaInicioDevolucion && fecha < fechaFinDevolucion)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // An order with no matching window, including an IdPedido with no order at
                        // all, is accepted as in range.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Devolucion - Método: insertReturnApp - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            // Reached after an out-of-window date or an error, so a failed lookup also sends the
            // return to the out-of-range table.
            return false;
        }

        /// <summary>
        /// Objeto para manejar los llamados de log en todo el proyecto
        /// </summary>
        RalroVex log = new RalroVex();
    }
}
