/*
 * Reads the detail lines for one IdSoporteImpresion from the MeldeVio DetalleNotaCobro data layer.
 * Each tbl_vtn_DetalleNotaCobro row is mapped to a DetalleNotaCobroModel for SyraTra callers.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using MeldeVio.Model;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class DetalleNotaCobroService
    {
        DetalleNotaCobro detalleNotaCobro = new DetalleNotaCobro();
        RalroVex log = new RalroVex();

        /// <summary>
        /// Returns the mapped lines in the order the data layer gave them. An empty result gives an
        /// empty list, while a null result from the data layer or a caught exception gives null.
        /// </summary>
        public List<DetalleNotaCobroModel> ObtenerListDetalleNotaCobroService(int IdSoporteImpresion)
        {
            List<DetalleNotaCobroModel> listDetalleNotaCobroModel = new List<DetalleNotaCobroModel>();
            try
            {
                List<tbl_vtn_DetalleNotaCobro> listDetalleNotaCobro = detalleNotaCobro.SelectDetalleNotaCobro(IdSoporteImpresion);
                if (listDetalleNotaCobro != null)
                {
                    foreach (var item in listDetalleNotaCobro)
                    {
                        DetalleNotaCobroModel detalleNotaCobroModel = new DetalleNotaCobroModel();
                        // A mapper is built for each row; the model created just above is replaced
                        // by the object Map returns.
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<tbl_vtn_DetalleNotaCobro, DetalleNotaCobroModel>();
                        });
                        var mapper = config.CreateMapper();
                        detalleNotaCobroModel = mapper.Map<tbl_vtn_DetalleNotaCobro, DetalleNotaCobroModel>(item);
                        listDetalleNotaCobroModel.Add(detalleNotaCobroModel);
                    }
                    return listDetalleNotaCobroModel;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: CabeceraNotaCobroService - Método: ObtenerListCabeceraNotaCobroService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
    }
}
