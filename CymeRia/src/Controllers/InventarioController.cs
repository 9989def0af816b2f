/*
 * Serves the inventory of a warehouse and distribution center over an authorized GET, with both
 * identifiers bound from the query string. The list from InventarioService is returned only when
 * it has at least one entry. An empty or null list, invalid model state and exceptions all return
 * null and are logged.
 */
using SyraTra.BLL;
using SyraTra.Model;
using CymeRia.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class InventarioController : ApiController
    {
        [Authorize]
        [Route("Api/Inventario")]
        [HttpGet]
        public List<InventarioModel> GetInventario([FromUri] Inventario inventario)
        {

            InventarioService _inventarioService = new InventarioService();
            MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
            Respuesta respuesta = new Respuesta();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {
                    // Passes idAlmacen and idCentroDistribucion exactly as bound. No check happens
                    // here beyond the model-state validation above.
                    List<InventarioModel> listaInventarioModel = _inventarioService.ObtenerListaInventarioService(inventario.idAlmacen, inventario.idCentroDistribucion);
                    if (listaInventarioModel != null && listaInventarioModel.Count > 0)
                    {
                        return listaInventarioModel;
                    }
                    else
                    {
                        // An empty result is treated like a missing one: the parameters are logged
                        // and control falls through to the final return null.
                        log.InsertRalroVex("No se encontro lista con los parametros: idAlmacen: " + inventario.idAlmacen + " idCentroDistribucion: " + inventario.idCentroDistribucion);
                    }
                }
                else
                {
                    respuesta.Error = true;
                    // The joined validation messages reach nobody but the log, because this
                    // method's return type is a list.
                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                        .SelectMany(x => x.Errors)
                                        .Select(x => x.ErrorMessage));

                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: InventarioController - Método: SetInventario - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: InventarioController - Método: SetInventario - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
    }
}
