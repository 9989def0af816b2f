/*
 * Reads and writes day-type records by moving them between TipoDiaModel and the tbl_vtn_TipoDia
 * rows that the TipoDia data class handles. The list read copies two fields by hand, while the
 * single read and the insert, delete and update methods map with a new AutoMapper configuration
 * built on each call. All methods share one TipoDia instance and one log object held in fields.
 * Each method catches exceptions, logs the message with the inner exception text, and answers null
 * or false.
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
    public class TipoDiaService
    {
        //Declaración Context DB        
        private TipoDia tipoDia = new TipoDia();
        private Log.RalroVex log = new Log.RalroVex();

        /// <summary>
        /// Copies only IdTipoDia and DeTipoDia from each row, so any other property of TipoDiaModel
        /// keeps its default value. A null from SelectTipoDia() or any exception gives null, and an
        /// empty result gives an empty list.
        /// </summary>
        public List<TipoDiaModel> ObtenerListaTipoDiaService()
        {
            List<TipoDiaModel> lstTipoDiaModel = new List<TipoDiaModel>();
            try
            {
                var listaTipoDia = tipoDia.SelectTipoDia();
                if (listaTipoDia != null)
                {
                    foreach (var data in listaTipoDia)
                    {
                        TipoDiaModel tipoDiaModel = new TipoDiaModel();
                        tipoDiaModel.IdTipoDia = data.IdTipoDia;
                        tipoDiaModel.DeTipoDia = data.DeTipoDia;
                        lstTipoDiaModel.Add(tipoDiaModel);
                    }
                    return lstTipoDiaModel;
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: SyraTra - Clase: TipoDiaService - Método: ObtenerTipoDiaVentaService - Error: {ex.Message} INNER: {(ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")}");
            }
            return null;
        }

        public TipoDiaModel ObtenerListaTipoDiaService(int IdTipoDia)
        {
            try
            {
                // Ids below 1 skip the query and fall through to return null. A matching row is
                // mapped by property name, and a missing row also gives null.
                if (IdTipoDia >= 1)
                {
                    var tipoDiaVenta = tipoDia.SelectTipoDia(IdTipoDia);
                    if(tipoDiaVenta != null)
                        return new MapperConfiguration(cfg => cfg.CreateMap<DB.EDMX.tbl_vtn_TipoDia, TipoDiaModel>()).CreateMapper().Map<DB.EDMX.tbl_vtn_TipoDia, TipoDiaModel>(tipoDiaVenta);                                        
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: SyraTra - Clase: TipoDiaService - Método: ObtenerListaTipoDiaService Parametro: IdTipoDia  - Error: {ex.Message} INNER: {(ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")}");
            }
            return null;
        }


        /// <summary>
        /// Returns true only when InsertTipoDia reports success. A null model, a false result from
        /// the data class or any exception all return false.
        /// </summary>
        public bool InsertarTipoDiaService(TipoDiaModel tipoDiaModel)
        {
            try
            {
                if (tipoDiaModel != null)
                {
                    var tbl_vtn_TipoDia =  new MapperConfiguration(cfg => cfg.CreateMap<TipoDiaModel, DB.EDMX.tbl_vtn_TipoDia>()).CreateMapper().Map< DB.EDMX.tbl_vtn_TipoDia>(tipoDiaModel); 
                    
                    if (tipoDia.InsertTipoDia(tbl_vtn_TipoDia))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: SyraTra - Clase: TipoDiaService - Método: InsertarTipoDiaService - Error: {ex.Message} INNER: {(ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")}");
            }
            return false;
        }

        /// <summary>
        /// The whole model is mapped to a row and handed to DeleteTipoDia, and that call decides
        /// which of the row's fields identify the record to delete. Null input or an exception
        /// gives false.
        /// </summary>
        public bool DeleteTipoDiaService(TipoDiaModel tipoDiaModel)
        {
            try
            {
                if (tipoDiaModel != null)
                {
                    var tbl_vtn_TipoDia = new MapperConfiguration(cfg => cfg.CreateMap<TipoDiaModel, DB.EDMX.tbl_vtn_TipoDia>()).CreateMapper().Map<DB.EDMX.tbl_vtn_TipoDia>(tipoDiaModel);                    
                    if (tipoDia.DeleteTipoDia(tbl_vtn_TipoDia))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: SyraTra - Clase: TipoDiaService - Método: DeleteTipoDia - Error: {ex.Message} INNER: {(ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")}");
            }
            return false;
        }

        /// <summary>
        /// Works like the delete path: the full model is mapped to a row and the method returns
        /// what UpdateTipoDia reports, so every mapped property is sent, not only the changed ones.
        /// </summary>
        public bool UpdateTipoDiaService(TipoDiaModel tipoDiaModel)
        {
            try
            {
                if (tipoDiaModel != null)
                {
                    var tbl_vtn_TipoDia = new MapperConfiguration(cfg => cfg.CreateMap<TipoDiaModel, DB.EDMX.tbl_vtn_TipoDia>()).CreateMapper().Map<DB.EDMX.tbl_vtn_TipoDia>(tipoDiaModel);                    
                    if (tipoDia.UpdateTipoDia(tbl_vtn_TipoDia))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: SyraTra - Clase: TipoDiaService - Método: UpdateTipoDia - Error: {ex.Message} INNER: {(ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")}");
            }
            return false;
        }        
    }
}
