/*
 * Looks up print support data for a client code through ImpresionService and returns it mapped to
 * ImpresionResult. It returns null when model state is invalid, when the service finds nothing, or
 * when an exception occurs. Only the exception case is logged.
 */
using SyraTra.BLL;
using CymeRia.Models;
using System;
using System.Net.Http;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class ImpresionController : ApiController
    {
        [Authorize]
        [Route("Api/SetImpresion")]
        [HttpPost]
        public ImpresionResult SetImpresion(Impresion impresion)
        {
            ImpresionService _impresionService = new ImpresionService();
            MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
            try
            {
                if (ModelState.IsValid)
                {
                    SyraTra.Model.ImpresionModel impresionModel = _impresionService.SelectSoporteImpresion(impresion.CodigoCliente);
                    // A null lookup falls through to the final return null without logging, so
                    // callers cannot tell it apart from invalid input.
                    if (impresionModel != null)
                    {
                        var config = new AutoMapper.MapperConfiguration(cfg =>
                        {
                            cfg.CreateMap<SyraTra.Model.ImpresionModel, ImpresionResult>();
                        });
                        AutoMapper.IMapper iMapper = config.CreateMapper();
                        return iMapper.Map<SyraTra.Model.ImpresionModel, ImpresionResult>(impresionModel);
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: ClienteController - Método: SetClienteNuevo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
    }
}
