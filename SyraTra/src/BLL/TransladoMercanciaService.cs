/*
 * Maps each TransladoMercanciaModel to a TransladoBD and hands the whole batch to a single
 * InsertTranslado call, returning its result. A null list, a false from the data layer or any
 * logged exception gives false.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.Model;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class TransladoMercanciaService
    {
        private Translado _translado = new Translado();
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        public bool InsertarTransalado(List<TransladoMercanciaModel> transladoMercanciaModel)
        {
            List<TransladoBD> Bd = new List<TransladoBD>();
            try
            {
                if (transladoMercanciaModel != null)
                {
                    foreach (TransladoMercanciaModel model in transladoMercanciaModel)
                    {
                        // A new mapper configuration is built per item. An empty input list still
                        // reaches InsertTranslado, with an empty batch.
                        var config = new MapperConfiguration(cfg => { cfg.CreateMap<TransladoMercanciaModel, TransladoBD>(); });
                        IMapper mapper = config.CreateMapper();
                        Bd.Add(mapper.Map<TransladoMercanciaModel, TransladoBD>(model));
                    }

                    if (_translado.InsertTranslado(Bd))
                        return true;
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: TransladoMercanciaService - Método: InsertarTransalado - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
   
        
    }
}
