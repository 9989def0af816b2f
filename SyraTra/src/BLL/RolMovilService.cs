/*
 * Serves mobile-role records, converting between tbl_vtn_RolMovil from the data layer and
 * RolMovilModel. It forwards list, lookup, insert, delete and update calls to one RolMovil object
 * kept per service instance. The list copies Id and Nombre by hand, while the lookup and the three
 * writes build an AutoMapper map on each call. Any exception is caught and logged through
 * InsertRalroVex, after which reads return null and writes return false. A caller therefore cannot
 * tell an error from a missing record or a refused write.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class RolMovilService
    {
        private RolMovil rolMovil = new RolMovil();
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        /// <summary>
        /// Only Id and Nombre reach each model, and other columns of the source rows are dropped. A
        /// null source returns null, and an empty one returns an empty list.
        /// </summary>
        public List<RolMovilModel> ObtenerListaRolMovilService()
        {
            List<RolMovilModel> retorno = new List<RolMovilModel>();
            try
            {
                var lista = rolMovil.SelectRolMovil();
                if (lista != null)
                {
                    foreach (var item in lista)
                    {
                        RolMovilModel _objmodel = new RolMovilModel();
                        _objmodel.Id = item.Id;
                        _objmodel.Nombre = item.Nombre;
                        retorno.Add(_objmodel);
                    }
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: RolMovilService - Método: ObtenerListaRolMovilService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// Identifiers of zero or below are rejected before any query, so 0 or -3 returns null
        /// without calling SelectRolMovil.
        /// </summary>
        public RolMovilModel ObtenerListaRolMovilService(int IdRolMovil)
        {
            try
            {
                if (IdRolMovil > 0)
                {
                    var Datos = rolMovil.SelectRolMovil(IdRolMovil);
                    if (Datos != null)
                    {
                        // Mapping goes by matching property names, so a property renamed on either
                        // type simply stops being copied, and no error is raised.
                        var config = new MapperConfiguration(cfg => { cfg.CreateMap<tbl_vtn_RolMovil, RolMovilModel>(); });
                        IMapper mapper = config.CreateMapper();
                        return mapper.Map<tbl_vtn_RolMovil, RolMovilModel>(Datos);
                    }
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: RolMovilService - Método: ObtenerListaRolMovilService Parametro: IdRolMovil  - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }


        /// <summary>
        /// Succeeds only when the model is non-null and InsertRolMovil returns true. The entity
        /// handed on is a fresh object built by the mapper, so anything the data layer writes onto
        /// it does not reach rolMovilModel.
        /// </summary>
        public bool InsertarRolMovilService(RolMovilModel rolMovilModel)
        {
            try
            {
                if (rolMovilModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<RolMovilModel, tbl_vtn_RolMovil>();
                    });
                    IMapper mapper = config.CreateMapper();
                    var dest = mapper.Map<RolMovilModel, tbl_vtn_RolMovil>(rolMovilModel);
                    if (rolMovil.InsertRolMovil(dest))
                        return true;
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: RolMovilService - Método: InsertarRolMovilService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Same flow as the insert: a null model gives false, otherwise DeleteRolMovil's result is
        /// returned as is.
        /// </summary>
        public bool DeleteRolMovilService(RolMovilModel rolMovilModel)
        {
            try
            {
                if (rolMovilModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<RolMovilModel, tbl_vtn_RolMovil>();
                    });
                    IMapper mapper = config.CreateMapper();
                    var dest = mapper.Map<RolMovilModel, tbl_vtn_RolMovil>(rolMovilModel);
                    if (rolMovil.DeleteRolMovil(dest))
                        return true;
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: RolMovilService - Método: DeleteRolMovil - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// The whole model is mapped, so any matching property the caller left unset is passed on
        /// unset as well.
        /// </summary>
        public bool UpdateRolMovilService(RolMovilModel rolMovilModel)
        {
            try
            {
                if (rolMovilModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<RolMovilModel, tbl_vtn_RolMovil>();
                    });
                    IMapper mapper = config.CreateMapper();
                    var dest = mapper.Map<RolMovilModel, tbl_vtn_RolMovil>(rolMovilModel);
                    if (rolMovil.UpdateRolMovil(dest))
                        return true;
                }
            }
            catch (Exception ex)
            {
                // A false from the data layer is not logged; only exceptions reach this line.
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: RolMovilService - Método: UpdateRolMovil - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

    }
}
