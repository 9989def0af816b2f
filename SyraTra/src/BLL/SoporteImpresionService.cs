/*
 * Converts print-support rows to and from SoporteImpresionModel with AutoMapper. Two read methods
 * pull rows from the SoporteImpresion data class and map them. One write method maps a batch of
 * models, stamps each with the current time and passes the whole list to a single insert call.
 * Every public method catches any exception, writes a message with the inner exception text to the
 * shared log object, and returns null or false, so a caller cannot tell a failure from a missing
 * result.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using System;
using System.Collections.Generic;
using DB = MeldeVio;
using Log = MeldeVio.BLL.Log;

namespace SyraTra.BLL
{
    /// <summary>
    /// Service layer for print-support records: maps rows to models, logs failures through RalroVex
    /// and reports them as null or false instead of throwing.
    /// </summary>
    public class SoporteImpresionService
    {
        //Declaración Context DB        
        private SoporteImpresion soporteImpresion = new SoporteImpresion();
        /// <summary>
        /// One log instance is shared by all methods of this service and receives a single
        /// formatted string for each caught exception.
        /// </summary>
        private Log.RalroVex log = new Log.RalroVex();        
        /// <summary>
        /// Maps each row that SelectSoporteImpresion() returns, in the order returned. An empty
        /// result gives an empty list, a null result falls through to return null, and an exception
        /// is logged and also gives null.
        /// </summary>
        public List<SoporteImpresionModel> ObtenerListSoporteImpresionService(FiltroReporteNotaCobroModel filtroReporteNotaCobroModel)
        {
            List<SoporteImpresionModel> lstSoporteImpresionModel = new List<SoporteImpresionModel>();
            try
            {
                var listaSoporteImpresion = soporteImpresion.SelectSoporteImpresion();
                                
                if (listaSoporteImpresion != null)
                {
                    foreach (var data in listaSoporteImpresion)
                    {
                        SoporteImpresionModel soporteImpresionModel = new SoporteImpresionModel();
                        // A new MapperConfiguration copies the row's properties onto the model by
                        // matching names, and the mapped instance replaces the one created on the
                        // line above.
                        soporteImpresionModel = new MapperConfiguration(cfg => cfg.CreateMap<DB.EDMX.tbl_vtn_SoporteImpresion, SoporteImpresionModel>()).CreateMapper().Map<DB.EDMX.tbl_vtn_SoporteImpresion, SoporteImpresionModel>(data);                        
                        lstSoporteImpresionModel.Add(soporteImpresionModel);
                    }
                    return lstSoporteImpresionModel;
                }
                
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: SyraTra - Clase: SoporteImpresionService - Método: ObtenerListSoporteImpresionService - Error: {ex.Message} INNER: {(ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")}");
            }
            return null;
        }

        /// <summary>
        /// Looks up one row by id. Ids of zero or below return null without calling the data class,
        /// as does an id with no row or any exception.
        /// </summary>
        public SoporteImpresionModel ObtenerListSoporteImpresionService(int IdSoporteImpresionModel)
        {
            try
            {                
                if (IdSoporteImpresionModel > 0)
                {
                    var soporteImpresionBD = soporteImpresion.SelectSoporteImpresion(IdSoporteImpresionModel);
                    if(soporteImpresionBD != null)
                        return new MapperConfiguration(cfg => cfg.CreateMap<DB.EDMX.tbl_vtn_SoporteImpresion, SoporteImpresionModel>()).CreateMapper().Map<DB.EDMX.tbl_vtn_SoporteImpresion, SoporteImpresionModel>(soporteImpresionBD);
                    
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: SyraTra - Clase: SoporteImpresionService - Método: ObtenerListaGrupoVendedorService Parametro: IdSoporteImpresionModel  - Error: {ex.Message} INNER: {(ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")}");
            }
            return null;
        }

        /// <summary>
        /// All models are mapped to table rows first and then inserted through one
        /// InsertSoporteImpresion call, so if any mapping throws, nothing is inserted and false is
        /// returned. A null list gives false. An empty list is still passed on, and the result then
        /// comes from InsertSoporteImpresion.
        /// </summary>
        public bool InsertarSoporteImpresion(List<SoporteImpresionModel> soporteImpresionModel)
        {

            List<DB.EDMX.tbl_vtn_SoporteImpresion> lsttbl_vtn_SoporteImpresion = new List<DB.EDMX.tbl_vtn_SoporteImpresion>();
            try
            {
                if (soporteImpresionModel != null)
                {                    
                    var mapper = new MapperConfiguration(cfg => cfg.CreateMap<SyraTra.Model.SoporteImpresionModel, DB.EDMX.tbl_vtn_SoporteImpresion>()).CreateMapper();

                    foreach (SoporteImpresionModel item in soporteImpresionModel)
                    {                        
                        DB.EDMX.tbl_vtn_SoporteImpresion tbl_vtn_SoporteImpresion = mapper.Map<SoporteImpresionModel, DB.EDMX.tbl_vtn_SoporteImpresion>(item);
                        // Fecha is always overwritten with the local clock of the machine running
                        // this code, so any date set on the incoming model is lost. In a batch of
                        // three items, each item gets its own DateTime.Now reading, and these
                        // readings can differ slightly.
                        tbl_vtn_SoporteImpresion.Fecha = DateTime.Now;
                        lsttbl_vtn_SoporteImpresion.Add(tbl_vtn_SoporteImpresion);                        
                    }
                    if (soporteImpresion.InsertSoporteImpresion(lsttbl_vtn_SoporteImpresion))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: SyraTra - Clase: SoporteImpresionService - Método: InsertarSoporteImpresion - Error: {ex.Message} INNER: {(ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")}");
            }
            return false;
        }
    }
}
