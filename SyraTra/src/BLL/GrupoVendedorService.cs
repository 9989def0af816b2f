/*
 * Reads seller groups through MeldeVio.BLL.GrupoVendedor and turns the tbl_vtn_GrupoVendedor rows
 * it returns into GrupoVendedorModel objects. The parameterless overload copies two fields by hand
 * for every row, and the string overload maps one row with AutoMapper. Both catch any exception,
 * pass a message built from the exception and its inner exception to log.InsertRalroVex, and
 * return null, so a null result can mean either no data or a failure.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using SyraTra.Model;
using MeldeVio.EDMX;

namespace SyraTra.BLL
{
    public class GrupoVendedorService
    {
        /// <summary>
        /// Data-layer object created with each service instance and used by both overloads.
        /// </summary>
        MeldeVio.BLL.GrupoVendedor grupoVendedor = new MeldeVio.BLL.GrupoVendedor();
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        /// <summary>
        /// Programa: GrupoVendedorService
        /// Objetivo: Se encarga de seleccionar todos los registros de la tabla GrupoVendedor y enviarlo a la capa de DB
        /// Creado : 13/12/2018
        /// Modificado : NA
        /// </summary>
        /// <returns>lista con los registros</returns>
        public List<GrupoVendedorModel> ObtenerListaGrupoVendedorService()
        {
            List<GrupoVendedorModel> listGrupoVendedorModel = new List<GrupoVendedorModel>();

            try
            {
                List<tbl_vtn_GrupoVendedor> listGrupoVendedor = grupoVendedor.SelectGrupoVendedor();
                // A null list from the data layer ends in a null result, while an empty list skips
                // the loop and returns an empty list.
                if (listGrupoVendedor != null)
                {
                    foreach (tbl_vtn_GrupoVendedor row in listGrupoVendedor)
                    {
                        GrupoVendedorModel grupoVendedorModel = new GrupoVendedorModel();
                        // Only these two properties are copied; any other property of
                        // GrupoVendedorModel keeps its default value.
                        grupoVendedorModel.IdGrupoVendedor = row.IdGrupoVendedor;
                        grupoVendedorModel.GrupoVendedor = row.GrupoVendedor;
                        listGrupoVendedorModel.Add(grupoVendedorModel);
                    }
                    return listGrupoVendedorModel;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: GrupoVendedorService - Método: ObtenerListaGrupoVendedorService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            // Reached when the data layer returned null or an exception was caught.
            return null;
        }

        /// <summary>
        /// Programa: GrupoVendedorService
        /// Objetivo: Se encarga de seleccionar un registro de la tabla GrupoVendedor y enviarlo a la capa de DB
        /// Creado : 13/12/2018
        /// Modificado : NA
        /// </summary>
        /// <param name="IdGrupoVendedor"></param>
        /// <returns>registro encontrado</returns>
        public GrupoVendedorModel ObtenerListaGrupoVendedorService(string IdGrupoVendedor)
        {
           
            try
            {

                // A null or empty id skips the query and the method returns null.
                if (!string.IsNullOrEmpty(IdGrupoVendedor))
                {
                    tbl_vtn_GrupoVendedor itemGrupoVendedor = grupoVendedor.SelectGrupoVendedor(IdGrupoVendedor);
                    if (itemGrupoVendedor != null)
                    {
                        // The AutoMapper configuration is built on every call and maps properties
                        // whose names match between the entity and the model.
                        var config = new MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<tbl_vtn_GrupoVendedor, GrupoVendedorModel>();
                        });
                        var mapper = config.CreateMapper();
                        return mapper.Map<tbl_vtn_GrupoVendedor, GrupoVendedorModel>(itemGrupoVendedor);
                    }
                }
           
            }
           catch (Exception ex)
            {
                // The message names the method and adds the exception text and, if present, the
                // inner exception.
                log.InsertRalroVex("Proyecto: SyraTra - Clase: GrupoVendedorService - Método: ObtenerListaGrupoVendedorService Parametro: IdOficinaVentas  - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }
    }
}
