/*
 * Looks up print support data for a client code through MeldeVio.BLL.Impresion and maps the
 * vw_JET_tbl_vtn_SoporteImpresion view row to ImpresionModel with AutoMapper. An empty code, a
 * missing row or a caught exception gives null, and the exception is passed with the client code
 * to log.InsertRalroVex.
 */
using System;
using AutoMapper;
using SyraTra.Model;
using MeldeVio.EDMX;

namespace SyraTra.BLL
{
    public class ImpresionService
    {
        MeldeVio.BLL.Impresion impresion = new MeldeVio.BLL.Impresion();
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();

        /// <summary>
        /// Programa: SoporteImpresionService
        /// Objetivo: Se encarga de seleccionar datos de soporte impresion  enviarlo a la capa de DB
        /// Creado : 27/12/2018
        /// Modificado : NA
        /// </summary>
        /// <param name="codigoCliente"></param>
        /// <returns>registro encontrado</returns>
        public ImpresionModel SelectSoporteImpresion(string codigoCliente)
        {
            // This empty instance is only returned after being replaced by the mapped result.
            ImpresionModel soporteImpresionModel = new ImpresionModel();

            try
            {

                // A null or empty client code skips the query and returns null.
                if (!String.IsNullOrEmpty(codigoCliente))
                {
                    vw_JET_tbl_vtn_SoporteImpresion soporteImpresionEDMX = impresion.SelectSoporteImpresion(codigoCliente);

                    if (soporteImpresionEDMX != null)
                    {
                        var config = new MapperConfiguration(cfg =>
                        {
                            // Properties are mapped by matching names between the view type and
                            // the model.
                            cfg.CreateMap<vw_JET_tbl_vtn_SoporteImpresion, ImpresionModel>();

                        });
                        var mapper = config.CreateMapper();
                        soporteImpresionModel = mapper.Map<vw_JET_tbl_vtn_SoporteImpresion, ImpresionModel>(soporteImpresionEDMX);
                        if (soporteImpresionModel != null)
                        {
                            return soporteImpresionModel;

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The client code is added to the message so the failing lookup can be identified.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ImpresionService - Método: ImpresionService Parametro: codigoCliente -> " + codigoCliente + "  - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }
    }
}
