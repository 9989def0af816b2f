using System;
using System.Collections.Generic;
using AutoMapper;
using SyraTra.Model;
using MeldeVio.EDMX;

namespace SyraTra.BLL
{
    /// <summary>
    /// Wraps customer-group access: reads return null on failure or missing data, writes return
    /// false.
    /// </summary>
    public class GrupoClienteService
    {
        MeldeVio.BLL.GrupoCliente grupoCliente = new MeldeVio.BLL.GrupoCliente();
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        /// <summary>
        /// Programa: GrupoClienteService
        /// Objetivo: Se encarga de seleccionar todos los registros de la tabla GrupoCliente y enviarlo a la capa de DB
        /// Creado : 12/12/2018
        /// Modificado : NA
        /// </summary>
        /// <returns>lista con los registros</returns>
        public List<GrupoClienteModel> ObtenerListaGrupoClienteService()
        {
            List<GrupoClienteModel> listGrupoClienteModel = new List<GrupoClienteModel>();

            try
            {
                // Only IdGrupoClientes and GrupoClientes are copied below; any other column of the
                // row is dropped from the model.
                List<tbl_vtn_GrupoClientes> listGrupoCliente = grupoCliente.SelectGrupoCliente();
                if (listGrupoCliente != null)
                {
                    foreach (tbl_vtn_GrupoClientes row in listGrupoCliente)
                    {
                        GrupoClienteModel grupoClienteModel = new GrupoClienteModel();
                        grupoClienteModel.IdGrupoClientes = row.IdGrupoClientes;
                        grupoClienteModel.GrupoClientes = row.GrupoClientes;
                        listGrupoClienteModel.Add(grupoClienteModel);
                    }
                    // An empty table gives an empty list, while a null result from the data layer
                    // or an exception gives null.
                    return listGrupoClienteModel;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: GrupoClienteService - Método: ObtenerListaGrupoClienteService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// Programa: GrupoClienteService
        /// Objetivo: Se encarga de seleccionar un registro de la tabla GrupoCliente y enviarlo a la capa de DB
        /// Creado : 12/12/2018
        /// Modificado : NA
        /// </summary>
        /// <param name="IdGrupoCliente"></param>
        /// <returns>registro encontrado</returns>
        public GrupoClienteModel ObtenerListaGrupoClienteService(string IdGrupoCliente)
        {
           
            try
            {

                // A null or empty id returns null without querying or logging.
                if (!string.IsNullOrEmpty(IdGrupoCliente))
                {
                    tbl_vtn_GrupoClientes itemGrupoClientes = grupoCliente.SelectGrupoCliente(IdGrupoCliente);
                    if (itemGrupoClientes != null)
                    {
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<tbl_vtn_GrupoClientes, GrupoClienteModel>();
                        });
                        var mapper = config.CreateMapper();
                        // AutoMapper copies members with matching names, so a column renamed on
                        // one side only is left at its default.
                        return mapper.Map<tbl_vtn_GrupoClientes, GrupoClienteModel>(itemGrupoClientes);
                    }
                }
           
            }
           catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: GrupoClienteService - Método: ObtenerListaGrupoClienteService Parametro: IdGrupoCliente  - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// Programa: Blll : InsertarGrupoClienteService
        /// Objetivo: Este metodo se encarga de insertar un registro a la tabla GrupoCliente
        /// Creado : 12/12/2018
        /// Modificado : NA
        /// </summary>
        /// <param name="grupoClienteModel">data a insertar</param>
        /// <returns>estado del insertado</returns>
        public bool InsertarGrupoClienteService(GrupoClienteModel grupoClienteModel)
        {
            try
            {
                if (grupoClienteModel != null)
                {
                    // Insert, delete and update each map the whole model onto a new entity, so the
                    // data layer receives every mapped field, not only the key.
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<GrupoClienteModel, tbl_vtn_GrupoClientes>();
                    });
                    var mapper = config.CreateMapper();
                    tbl_vtn_GrupoClientes itemGrupoClientes = mapper.Map<GrupoClienteModel, tbl_vtn_GrupoClientes>(grupoClienteModel);

                    // A null model or a false result from the data layer both give false.
                    if (grupoCliente.InsertGrupoCliente(itemGrupoClientes))
                    {
                        return true;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: GrupoClienteService - Método: InsertarGrupoClienteService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        /// <summary>
        /// Programa: Blll : DeleteGrupoClienteService
        /// Objetivo: Este metodo se encarga de eliminar un registro a la tabla GrupoCliente
        /// Creado : 12/12/2018
        /// Modificado : NA
        /// </summary>
        /// <param name="grupoClienteModel">data a eliminar</param>
        /// <returns>estado del eliminado</returns>
        public bool DeleteGrupoClienteService(GrupoClienteModel grupoClienteModel)
        {
            try
            {
                if (grupoClienteModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<GrupoClienteModel, tbl_vtn_GrupoClientes>();
                    });
                    var mapper = config.CreateMapper();
                    // Delete receives a full entity built from the model; which fields identify
                    // the row is decided by the data layer.
                    tbl_vtn_GrupoClientes itemGrupoClientes = mapper.Map<GrupoClienteModel, tbl_vtn_GrupoClientes>(grupoClienteModel);

                    if (grupoCliente.DeleteGrupoCliente(itemGrupoClientes))
                    {
                        return true;
                    }

                }
            }
            catch (Exception ex)
            {
                // The logged method name is DeleteGrupoCliente, not the service method name, so
                // search the log by that text.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: GrupoClienteService - Método: DeleteGrupoCliente - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        /// <summary>
        /// Programa: Blll : UpdateGrupoClienteService
        /// Objetivo: Este metodo se encarga de actualizar un registro de la tabla GrupoCliente
        /// Creado : 12/12/2018
        /// Modificado : NA
        /// </summary>
        /// <param name="grupoClienteModel">data a actualizar</param>
        /// <returns>estado del actualizado</returns>
        public bool UpdateGrupoClienteService(GrupoClienteModel grupoClienteModel)
        {
            try
            {
                if (grupoClienteModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<GrupoClienteModel, tbl_vtn_GrupoClientes>();
                    });
                    var mapper = config.CreateMapper();
                    tbl_vtn_GrupoClientes itemGrupoClientes = mapper.Map<GrupoClienteModel, tbl_vtn_GrupoClientes>(grupoClienteModel);

                    if (grupoCliente.UpdateGrupoCliente(itemGrupoClientes))
                    {
                        return true;
                    }

                }
            }
            catch (Exception ex)
            {
                // The logged method name is UpdateGrupoCliente, matching the data-layer call
                // rather than this method.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: GrupoClienteService - Método: UpdateGrupoCliente - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }
    }
}
