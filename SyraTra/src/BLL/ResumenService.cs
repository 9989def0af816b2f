/*
 * Runs two summary queries on a Resumen instance, filtered by the date range and identifiers in a
 * ResumenModel. The results are converted with AutoMapper, either to a single DevolucionResumen5
 * or to a list of DevolucionResumen. Both methods return null for a null model, a null query
 * result or any exception, which is logged first.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class ResumenService
    {
        private Resumen resumen = new Resumen();
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        /// <summary>
        /// Passes the date range, the mobile user and then the sales group, office, organization
        /// and zone identifiers, in that positional order, to SelectDevolucionResumen5. It maps the
        /// single result to DevolucionResumen5 by matching property names.
        /// </summary>
        public DevolucionResumen5 ObtenerDevolucionResumen5Service(ResumenModel resumenModel)
        {
            try
            {
                if (resumenModel != null)
                {
                    var Datos = resumen.SelectDevolucionResumen5(resumenModel.fechaDesde, resumenModel.fechaHasta, resumenModel.idUsuarioMovil,resumenModel.idGrupoVenta,resumenModel.idOficinaVenta,resumenModel.idOrganizacionVenta,resumenModel.idZonaVenta);
                    if (Datos != null)
                    {
                        var config = new MapperConfiguration(cfg => { cfg.CreateMap<fnGetDevolucionResumenVtn5_Result, DevolucionResumen5>(); });
                        IMapper mapper = config.CreateMapper();
                        var dest = mapper.Map<fnGetDevolucionResumenVtn5_Result, DevolucionResumen5>(Datos);
                        if (dest != null)
                            return dest;
                    }
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: ResumenService - Método: ObtenerDevolucionResumen5Service - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Uses only the date range and mobile user from the model; the sales-area identifiers are
        /// not sent. Each vw_vtn_ResumenGestion row becomes one DevolucionResumen in source order,
        /// and an empty result gives an empty list rather than null.
        /// </summary>
        public List<DevolucionResumen> ObtenerResumenService(ResumenModel resumenModel)
        {
            List<DevolucionResumen> retorno = new List<DevolucionResumen>();
            try
            {
                if (resumenModel != null)
                {
                    var Datos = resumen.SelectResumen(resumenModel.fechaDesde, resumenModel.fechaHasta, resumenModel.idUsuarioMovil);
                    if (Datos != null)
                    {
                        foreach (var Dato in Datos)
                        {
                            // The mapper is rebuilt for every row, so a result of 50 rows creates
                            // 50 configurations, each holding the same single map.
                            var config = new MapperConfiguration(cfg => { cfg.CreateMap<vw_vtn_ResumenGestion, DevolucionResumen>(); });
                            IMapper mapper = config.CreateMapper();
                            retorno.Add(mapper.Map<vw_vtn_ResumenGestion, DevolucionResumen>(Dato));
                        }
                        if (retorno != null)
                            return retorno;
                    }
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: ResumenService - Método: ObtenerResumenService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

    }
}
