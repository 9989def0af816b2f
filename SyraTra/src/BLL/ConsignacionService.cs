/*
 * Inserts a batch of consignments. Each ConsignacionModel is mapped to a tbl_vtn_Consignacion
 * entity and stamped with the server time, then the whole list goes to the MeldeVio Consignacion
 * data layer in one call. Errors are logged and reported as false.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.Model;
using MeldeVio.EDMX;
using MeldeVio.BLL.Log;
using System;
using System.Collections.Generic;
namespace SyraTra.BLL
{
    public class ConsignacionService
    {
        MeldeVio.BLL.Consignacion _consigancion = new MeldeVio.BLL.Consignacion();
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        /// <summary>
        /// True only when the data layer inserts the list; null input gives false without an
        /// insert, while an empty list is still sent.
        /// </summary>
        public bool InsertarConsignacionService(List<ConsignacionModel> listConsignacionModel)
        {
            List<tbl_vtn_Consignacion> listConsignacion = new List<tbl_vtn_Consignacion>();
            try
            {
                if (listConsignacionModel != null)
                {
                    foreach( var consignacionModel in listConsignacionModel)
                    {
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<ConsignacionModel, tbl_vtn_Consignacion>();
                        });
                        var mapper = config.CreateMapper();
                        var consignacion = mapper.Map<ConsignacionModel, tbl_vtn_Consignacion>(consignacionModel);
                        // Set after mapping, so it overrides any value mapped from the model.
                        // DateTime.Now is read per item in server local time, so records in one
                        // batch can differ slightly.
                        consignacion.FechaEnviadoMovil = DateTime.Now;
                        listConsignacion.Add(consignacion);
                    }
                    if (_consigancion.InsertConsignacion(listConsignacion))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ConsignacionService - Método: InsertarConsignacionService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
