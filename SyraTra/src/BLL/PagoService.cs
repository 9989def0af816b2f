/*
 * Sends a batch of payments through MeldeVio.BLL.Pago one at a time. Each PagoModel is stamped
 * with the current time, mapped to tbl_vtn_Pagos, flagged as sent, and inserted together with its
 * own mapped cheques and consignments. An exception stops the batch, is logged and turns the
 * result into false.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class PagoService
    {
        MeldeVio.BLL.Pago _pago = new MeldeVio.BLL.Pago();
        /// <summary>
        /// Both lists are replaced for every payment before use, so each InsertPago call gets only
        /// that payment's items. After a call they still hold the last payment's lists.
        /// </summary>
        List<tbl_vtn_Cheque> listCheque = new List<tbl_vtn_Cheque>();
        List<tbl_vtn_ConsignacionPago> listConsigancionPago = new List<tbl_vtn_ConsignacionPago>();

        private RalroVex log = new RalroVex();

        #region Insert Pagos

        public bool InsertarPagoService(List<PagoModel> pagoModel)
        {

            try
            {
                if (pagoModel != null)
                {
                    IMapper mapperPago = new MapperConfiguration(cfg => cfg.CreateMap<PagoModel, tbl_vtn_Pagos>()).CreateMapper();

                    foreach (var item in pagoModel)
                    {
                        // Written onto the caller's model before mapping, so the caller's object
                        // changes too, and the entity carries this time if it has a member with a
                        // matching name.
                        item.FechaEnvioServidor = DateTime.Now;

                        var pago = mapperPago.Map<PagoModel, tbl_vtn_Pagos>(item);
                        // Set after mapping, so it overrides any value the mapper copied.
                        pago.EnviadoServidor = true;
                        listCheque = new List<tbl_vtn_Cheque>();
                        listConsigancionPago = new List<tbl_vtn_ConsignacionPago>();

                        // A null ListaChequeModel or ListaConsignacionModel throws here and is
                        // logged as false, but payments earlier in the list have already gone to
                        // InsertPago.
                        foreach (var itemCheque in item.ListaChequeModel)
                        {
                            IMapper mapperCheque = new MapperConfiguration(cfg => cfg.CreateMap<ChequeModel, tbl_vtn_Cheque>()).CreateMapper();
                            listCheque.Add(mapperCheque.Map<ChequeModel, tbl_vtn_Cheque>(itemCheque));
                        }
                        foreach (var itemConsignacion in item.ListaConsignacionModel)
                        {
                            IMapper mapperConsignacion = new MapperConfiguration(cfg => cfg.CreateMap<ConsignacionPagoModel, tbl_vtn_ConsignacionPago>()).CreateMapper();
                            listConsigancionPago.Add(mapperConsignacion.Map<ConsignacionPagoModel, tbl_vtn_ConsignacionPago>(itemConsignacion));
                        }


                        // The result of this call does not affect the method's result; only an
                        // exception stops the loop.
                        _pago.InsertPago(pago, listCheque, listConsigancionPago);
                    }



                    // An empty list also reaches this line with no inserts and returns true.
                    return true;
                   
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: PagoService" + " - " +
                        "Método: InsertarPagoService" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

        #endregion

    }




}
