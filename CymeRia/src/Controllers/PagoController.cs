/*
 * Accepts an authorized POST of payments and converts each Pago by hand into a PagoModel, along
 * with its nested cheque and consignment lists. It then passes the full list to
 * PagoService.InsertarPagoService in one call. Loosely typed fields go through Convert, so a
 * malformed number or date throws. That exception is caught and logged, and the whole batch is
 * dropped before it reaches the service. The returned Respuesta keeps Error true unless the
 * service reports success.
 */
using AutoMapper;
using SyraTra.BLL;
using CymeRia.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using MeldeVio.BLL.Log;
using SyraTra.Model;

namespace CymeRia.Controllers
{
    public class PagoController : ApiController
    {
        private PagoService _pagoService = new PagoService();
        private MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        [Authorize]
        [Route("Api/SetPago")]
        [HttpPost]
        public Respuesta SetPago(List<Pago> pagos)
        {
            // These objects are declared once but replaced with new instances inside the loops.
            // Each list entry must be its own object; otherwise every entry would point to one
            // instance holding the last item's values.
            PagoModel pagoModel = new PagoModel();
            ChequeModel chequeModel = new ChequeModel();
            List<PagoModel> listaPagoModel = new List<PagoModel>();
            ConsignacionPagoModel consignacionPagoModel = new ConsignacionPagoModel();
            Respuesta respuesta = new Respuesta();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    foreach (Pago pago in pagos)
                    {
                        pagoModel = new PagoModel();
                        pagoModel.IdFactura = Convert.ToInt64(pago.IdFactura);
                        // Convert.ToInt64 would throw on an empty string, so null or empty maps to
                        // 0. For example, "" gives 0 and "15" gives 15.
                        pagoModel.IdRedotacion = string.IsNullOrEmpty(pago.IdRedotacion) ? 0 : Convert.ToInt64(pago.IdRedotacion);
                        pagoModel.Factura = pago.Factura;
                        pagoModel.Efectivo = Convert.ToDouble(pago.Efectivo);
                        pagoModel.ValorAbono = Convert.ToDouble(pago.ValorAbono);
                        pagoModel.IdCliente = pago.IdCliente;
                        pagoModel.FechaRecepcionMovil = Convert.ToDateTime(pago.FechaRecepcionMovil);
                        // Every payment arriving through this endpoint is marked as received from
                        // the mobile side, whatever the request carries.
                        pagoModel.RecibidoMovil = true;
                        pagoModel.FechaInicioMovil = Convert.ToDateTime(pago.FechaInicioMovil);
                        pagoModel.FechaFinMovil = Convert.ToDateTime(pago.FechaFinMovil);
                        pagoModel.Latitud = pago.Latitud;
                        pagoModel.Longitud = pago.Longitud;
                        pagoModel.IdUsuarioMovil = pago.IdUsuarioMovil;
                        pagoModel.IdZonaVenta = pago.IdZonaVenta;

                        pagoModel.ListaChequeModel = new List<ChequeModel>();
                        // A null ListaCheque or ListaConsignacion throws here and aborts the whole
                        // request. An empty list simply leaves the matching model list empty.
                        foreach (Cheque cheque in pago.ListaCheque)
                        {
                            chequeModel = new ChequeModel();
                            chequeModel.Numero = cheque.Numero;
                            chequeModel.IdBanco = Convert.ToDecimal(cheque.IdBanco);
                            chequeModel.Valor = Convert.ToDouble(cheque.Valor);
                            chequeModel.Fecha = Convert.ToDateTime(cheque.Fecha);
                            pagoModel.ListaChequeModel.Add(chequeModel);
                        }

                        pagoModel.ListaConsignacionModel = new List<ConsignacionPagoModel>();
                        foreach (ConsignacionPago consignacionPago in pago.ListaConsignacion)
                        {
                            consignacionPagoModel = new ConsignacionPagoModel();
                            consignacionPagoModel.Valor = Convert.ToDouble(consignacionPago.Valor);
                            consignacionPagoModel.NumeroConsignacion = consignacionPago.NumeroConsignacion;
                            consignacionPagoModel.IdSucursal = consignacionPago.IdSucursal;
                            consignacionPagoModel.IdBanco = Convert.ToDecimal(consignacionPago.IdBanco);
                            // Uses the same guard as IdRedotacion: a null or empty idCuenta
                            // becomes 0 instead of making Convert.ToDecimal throw.
                            consignacionPagoModel.idCuenta = (!string.IsNullOrEmpty(consignacionPago.idCuenta)) ? Convert.ToDecimal(consignacionPago.idCuenta) : 0;
                            pagoModel.ListaConsignacionModel.Add(consignacionPagoModel);
                        }

                        listaPagoModel.Add(pagoModel);
                    }

                    // The service receives every payment at once, so success or failure is
                    // reported for the whole batch rather than per payment.
                    if (_pagoService.InsertarPagoService(listaPagoModel))
                    {
                        respuesta.Error = false;
                    }
                    else
                    {
                        respuesta.MensajeError = "No se pudo realizar la insercion en la tabla de Pago.";
                    }
                }
                else
                {
                    respuesta.MensajeError = String.Join("; ", ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: PagoController - Método: SetPago - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the caller gets Error true with no MensajeError
                // set.
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: PagoController - Método: SetPago - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return respuesta;
        }
    }
}
