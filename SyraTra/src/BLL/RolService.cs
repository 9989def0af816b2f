/*
 * Handles role records by converting between the data-layer type tbl_vtn_Rol and RolModel, and
 * passes list, lookup, insert, delete and update calls to one Rol object per service instance. The
 * list read hand-copies Id and Nombre, while the single-record read uses AutoMapper. Writes map
 * the model to tbl_vtn_Rol first. Exceptions are logged through InsertRalroVex with the inner
 * exception text, then turned into null for reads or false for writes.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class RolService
    {
        /// <summary>
        /// Kept for the life of the service object and used by every method, so all calls on one
        /// instance share it.
        /// </summary>
        private Rol rol = new Rol();

        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        /// <summary>
        /// Builds a list in source order with Id and Nombre per role. Null from SelectRol yields
        /// null, not an empty list.
        /// </summary>
        public List<RolModel> ObtenerListaRolService()
        {
            List<RolModel> retorno = new List<RolModel>();
            try
            {
                var lista = rol.SelectRol();
                if (lista != null)
                {
                    foreach (var item in lista)
                    {
                        RolModel _objmodel = new RolModel();
                        _objmodel.Id = item.Id;
                        _objmodel.Nombre = item.Nombre;
                        retorno.Add(_objmodel);
                    }
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: RolService - Método: ObtenerListaRolService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// Accepts only positive identifiers. A non-positive one or a missing record returns null,
        /// and the caller gets the same null after a logged exception.
        /// </summary>
        public RolModel ObtenerListaRolService(int IdRol)
        {
            try
            {
                if (IdRol > 0)
                {
                    var Datos = rol.SelectRol(IdRol);
                    if (Datos != null)
                    {
                        // A new configuration is built on every lookup; matching property names
                        // decide which values reach RolModel.
                        var config = new MapperConfiguration(cfg => { cfg.CreateMap<tbl_vtn_Rol, RolModel>(); });
                        IMapper mapper = config.CreateMapper();
                        return mapper.Map<tbl_vtn_Rol, RolModel>(Datos);
                    }
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: RolService - Método: ObtenerListaRolService Parametro: IdRol  - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }


        /// <summary>
        /// Returns false for a null model without calling the data layer; otherwise InsertRol's
        /// result decides.
        /// </summary>
        public bool InsertarRolService(RolModel rolModel)
        {
            try
            {
                if (rolModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<RolModel, tbl_vtn_Rol>();
                    });
                    IMapper mapper = config.CreateMapper();
                    var dest = mapper.Map<RolModel, tbl_vtn_Rol>(rolModel);
                    if (rol.InsertRol(dest))
                        return true;
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: RolService - Método: InsertarRolService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Maps the complete model before deleting, so the data layer receives every matching
        /// property and not only the key.
        /// </summary>
        public bool DeleteRolService(RolModel rolModel)
        {
            try
            {
                if (rolModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<RolModel, tbl_vtn_Rol>();
                    });
                    IMapper mapper = config.CreateMapper();
                    var dest = mapper.Map<RolModel, tbl_vtn_Rol>(rolModel);
                    if (rol.DeleteRol(dest))
                        return true;
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: RolService - Método: DeleteRol - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

        /// <summary>
        /// Like the delete, the whole model is mapped, so unset properties on rolModel arrive unset
        /// in the entity passed to UpdateRol.
        /// </summary>
        public bool UpdateRolService(RolModel rolModel)
        {
            try
            {
                if (rolModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<RolModel, tbl_vtn_Rol>();
                    });
                    IMapper mapper = config.CreateMapper();
                    var dest = mapper.Map<RolModel, tbl_vtn_Rol>(rolModel);
                    if (rol.UpdateRol(dest))
                        return true;
                }
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: RolService - Método: UpdateRol - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }

    }
}
