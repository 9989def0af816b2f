/*
 * Turns batches of ActualizacionDatosModel into tbl_vtn_ActualizacionDatos entities with
 * AutoMapper. Each entity's MaterialPopGaltatro, MaterialPopCompetencia and Publicacion
 * collections are filled by looking up the model's ids, and the entities are then passed to the
 * ActualizacionDatos object. The insert method sorts entities by whether
 * SelectActualizacionDatosXCliente returns true for the client, then sends them to insert or
 * update. The update method sends all of them to update. Both methods catch any exception, write
 * it through RalroVex and return false.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using SyraTra.Model;

namespace SyraTra.BLL
{
    public class ActualizacionDatosService
    {
        /// <summary>
        /// Created once per service instance; both methods share these objects for the id lookups
        /// and the writes.
        /// </summary>
        public readonly ActualizacionDatos _actualizacionDatos = new ActualizacionDatos();
        public readonly MaterialPopGaltatro _materialPopGaltatro = new MaterialPopGaltatro();
        public readonly MaterialPopCompetencia _materialPopCompetencia = new MaterialPopCompetencia();
        public readonly Publicacion _publicacion = new Publicacion();
        /// <summary>
        /// Receives the error text written by the catch blocks of both methods.
        /// </summary>
        public readonly RalroVex _log = new RalroVex();

        /// <summary>
        /// Returns true only when the list is not null and both the insert call and the update call
        /// return true. A null list skips all work and returns false without logging.
        /// </summary>
        public bool InsertarActualizacionDatosService(List<ActualizacionDatosModel> actualizacionDatosModel)
        {
            try
            {
                // Entities whose client gets false from SelectActualizacionDatosXCliente go here;
                // the others go to listaActualiza.
                List<tbl_vtn_ActualizacionDatos> listaInserta = new List<tbl_vtn_ActualizacionDatos>();
                List<tbl_vtn_ActualizacionDatos> listaActualiza = new List<tbl_vtn_ActualizacionDatos>();

                if (actualizacionDatosModel != null)
                {
                    // The mapping is rebuilt on every call. AutoMapper copies properties whose
                    // names match, and the related collections are filled by hand below.
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ActualizacionDatosModel, tbl_vtn_ActualizacionDatos>();
                    });
                    IMapper mapper = config.CreateMapper();
                    foreach (ActualizacionDatosModel model in actualizacionDatosModel)
                    {
                        var item = mapper.Map<ActualizacionDatosModel, tbl_vtn_ActualizacionDatos>(model);
                        // Each id is resolved to an existing entity, and ids not found are
                        // skipped. If ListMaterialPopGaltatro, ListMaterialPopCompetencia or
                        // ListPublicacion is null, this loop throws and the whole batch returns
                        // false.
                        foreach (var idMaterialPopGaltatro in model.ListMaterialPopGaltatro)
                        {
                            var materialPopGaltatro = _materialPopGaltatro.SelectMaterial(idMaterialPopGaltatro);
                            if (materialPopGaltatro != null)
                                item.tbl_vtn_MaterialPopGaltatro.Add(materialPopGaltatro);
                        }
                        foreach (var idMaterialPopCompetencia in model.ListMaterialPopCompetencia)
                        {
                            var materialPopCompetencia = _materialPopCompetencia.SelectMaterialPopCompetencia(idMaterialPopCompetencia);
                            if (materialPopCompetencia != null)
                                item.tbl_vtn_MaterialPopCompetencia.Add(materialPopCompetencia);
                        }
                        foreach (var idPublicacion in model.ListPublicacion)
                        {
                            var publicacion = _publicacion.SelectPublicacion(idPublicacion);
                            if (publicacion != null)
                                item.tbl_vtn_Publicacion.Add(publicacion);
                        }
                        // Example: in a batch with clients A and B where the check returns true
                        // only for A, A's entity goes to listaActualiza and B's to listaInserta. A
                        // client id repeated in the batch is checked again each time before
                        // anything is written, so all of its entities land in the same list.
                        if (_actualizacionDatos.SelectActualizacionDatosXCliente(model.IdCliente))
                            listaActualiza.Add(item);
                        else
                            listaInserta.Add(item);
                    }
                    // Insert runs first. Because of &&, a false from insert skips the update and
                    // returns false, and rows already inserted are not undone here. Both calls run
                    // even when their list is empty, so the result also depends on what they
                    // return for an empty list.
                    if (_actualizacionDatos.InsertActualizacionDatos(listaInserta) && _actualizacionDatos.UpdateActualizacionDatos(listaActualiza))
                        return true;
                }
            }
            catch (Exception ex)
            {
                // The message names the class and an operation label, then adds the exception
                // message plus the full inner exception text, or "No hay inner" when there is
                // none.
                _log.InsertRalroVex("Proyecto: SyraTra - Clase: ActualizacionDatosService - Método: InsertarAlmacenService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            // Reached on null input, on a false from either data call, or after a logged
            // exception.
            return false;
        }

        /// <summary>
        /// Uses the same mapping and id lookups as the insert method, but with no per-client check:
        /// every entity goes to UpdateActualizacionDatos, and its return value is the result. A
        /// null list returns false without logging.
        /// </summary>
        public bool UpdateActualizacionDatosService(List<ActualizacionDatosModel> actualizacionDatosModel)
        {
            try
            {
                List<tbl_vtn_ActualizacionDatos> lista = new List<tbl_vtn_ActualizacionDatos>();
                if (actualizacionDatosModel != null)
                {
                    var config = new MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ActualizacionDatosModel, tbl_vtn_ActualizacionDatos>();
                    });
                    IMapper mapper = config.CreateMapper();
                    foreach (ActualizacionDatosModel model in actualizacionDatosModel)
                    {
                        var item = mapper.Map<ActualizacionDatosModel, tbl_vtn_ActualizacionDatos>(model);
                        // A null id list here throws, is logged below and makes the method return
                        // false, just as in the insert method.
                        foreach (var idMaterialPopGaltatro in model.ListMaterialPopGaltatro)
                        {
                            var materialPopGaltatro = _materialPopGaltatro.SelectMaterial(idMaterialPopGaltatro);
                            if (materialPopGaltatro != null)
                                item.tbl_vtn_MaterialPopGaltatro.Add(materialPopGaltatro);
                        }
                        foreach (var idMaterialPopCompetencia in model.ListMaterialPopCompetencia)
                        {
                            var materialPopCompetencia = _materialPopCompetencia.SelectMaterialPopCompetencia(idMaterialPopCompetencia);
                            if (materialPopCompetencia != null)
                                item.tbl_vtn_MaterialPopCompetencia.Add(materialPopCompetencia);
                        }
                        foreach (var idPublicacion in model.ListPublicacion)
                        {
                            var publicacion = _publicacion.SelectPublicacion(idPublicacion);
                            if (publicacion != null)
                                item.tbl_vtn_Publicacion.Add(publicacion);
                        }
                        lista.Add(item);
                    }
                    // The whole batch goes to one update call, so a single true or false stands
                    // for every entity in it.
                    if (_actualizacionDatos.UpdateActualizacionDatos(lista))
                        return true;
                }
            }
            catch (Exception ex)
            {
                _log.InsertRalroVex("Proyecto: SyraTra - Clase: ActualizacionDatosService - Método: UpdateActualizacionDatosService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
    }
}
