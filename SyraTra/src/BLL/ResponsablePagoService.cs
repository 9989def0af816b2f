/*
 * Converts payment-responsible records between the data-layer type tbl_vtn_ResponsablePago and
 * ResponsablePagoModel, and forwards list, lookup, insert, delete and update calls to one
 * ResponsablePago object held per service instance. The list read copies two fields by hand. The
 * single lookup and the three writes build an AutoMapper map on each call, and writes map the
 * model to the table type before handing it on. Every method catches any exception and sends its
 * message and inner exception text to the log field's InsertRalroVex. It then falls back to null
 * or false, so a caller sees a failure and a missing record alike.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class ResponsablePagoService
    {
        /// <summary>
        /// Shared by all methods of one service instance; every read and write goes through this
        /// one object.
        /// </summary>
        private ResponsablePago responsablePago = new ResponsablePago();
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        /// <summary>
        /// Returns a new list holding only ResponsablePago and NombreResponsablePago from each row,
        /// in the order the data layer yields them. An empty source gives an empty list, while a
        /// null source or any exception gives null.
        /// </summary>
        public List<ResponsablePagoModel> ObtenerListaResponsablePagoService()
        {
            List<ResponsablePagoModel> retorno = new List<ResponsablePagoModel>();
            try
            {
                var lista = responsablePago.SelectResponsablePago();
                // Null from the data layer stays distinct from an empty result: only a non-null
                // list reaches the copy loop and the early return.
                if (lista != null)
                {
                    foreach (var item in lista)
                    {
                        ResponsablePagoModel _objmodel = new ResponsablePagoModel();
                        _objmodel.ResponsablePago = item.ResponsablePago;
                        _objmodel.NombreResponsablePago = item.NombreResponsablePago;
                        retorno.Add(_objmodel);
                    }
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                // The outer exception contributes only its Message, but the inner one is logged
                // with ToString, which includes its type and stack trace; without an inner
                // exception the fixed text "No hay inner" is appended.
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: ResponsablePagoService - Método: ObtenerResponsablePagoVentaService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// Overload that looks up one record by identifier. A null or empty identifier skips the
        /// data layer entirely and returns null, as does a record that is not found.
        /// </summary>
        public ResponsablePagoModel ObtenerListaResponsablePagoService(string IdResponsablePago)
        {
            try
            {
                if (!String.IsNullOrEmpty(IdResponsablePago))
                {
                    var Datos = responsablePago.SelectResponsablePago(IdResponsablePago);
                    if (Datos != null)
                    {
                        // The mapper is configured anew on every call and copies properties whose
                        // names match between tbl_vtn_ResponsablePago and ResponsablePagoModel; a
                        // destination property with no same-named source is left at its default.
                        var config = new MapperConfiguration(cfg => { cfg.CreateMap<tbl_vtn_ResponsablePago, ResponsablePagoModel>(); });
                        IMapper mapper = config.CreateMapper();
                        return mapper.Map<tbl_vtn_ResponsablePago, ResponsablePagoModel>(Datos);
                    }
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: ResponsablePagoService - Método: ObtenerListaResponsablePagoService Parametro: IdResponsablePago  - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
          
            return null;
        }


        /// <summary>
        /// Returns true only when the model is non-null, maps without throwing and
        /// InsertResponsablePago reports success; a null model returns false without touching the
        /// data layer.
        /// </summary>
        public bool InsertarResponsablePagoService(ResponsablePagoModel responsablePagoModel)
        {
            try
            {
                if (responsablePagoModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ResponsablePagoModel, tbl_vtn_ResponsablePago>();
                    });
                    IMapper mapper = config.CreateMapper();
                    var dest = mapper.Map<ResponsablePagoModel, tbl_vtn_ResponsablePago>(responsablePagoModel);
                    // The data layer's boolean decides the result; a false from it falls through
                    // to the final return false without being logged.
                    if (responsablePago.InsertResponsablePago(dest))
                        return true;
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: ResponsablePagoService - Método: InsertarResponsablePagoService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Follows the insert pattern: a null model gives false, otherwise the mapped entity goes
        /// to DeleteResponsablePago and its boolean is returned.
        /// </summary>
        public bool DeleteResponsablePagoService(ResponsablePagoModel responsablePagoModel)
        {
            try
            {
                if (responsablePagoModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ResponsablePagoModel, tbl_vtn_ResponsablePago>();
                    });
                    IMapper mapper = config.CreateMapper();
                    var dest = mapper.Map<ResponsablePagoModel, tbl_vtn_ResponsablePago>(responsablePagoModel);
                    if (responsablePago.DeleteResponsablePago(dest))
                        return true;
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: ResponsablePagoService - Método: DeleteResponsablePago - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// The whole model is mapped, so every matching property on the entity is taken from the
        /// model, including ones the caller left unset or null.
        /// </summary>
        public bool UpdateResponsablePagoService(ResponsablePagoModel responsablePagoModel)
        {
            try
            {
                if (responsablePagoModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ResponsablePagoModel, tbl_vtn_ResponsablePago>();
                    });
                    IMapper mapper = config.CreateMapper();
                    var dest = mapper.Map<ResponsablePagoModel, tbl_vtn_ResponsablePago>(responsablePagoModel);
                    if (responsablePago.UpdateResponsablePago(dest))
                        return true;
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: ResponsablePagoService - Método: UpdateResponsablePago - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

    }
}
