/*
 * Returns the messages for a user by fetching VistaMensajeModel rows from MensajeService and
 * mapping each one to a Mensaje. A null result from the service yields an empty list. Exceptions
 * are rethrown to the Web API pipeline rather than logged.
 */
using SyraTra.BLL;
using CymeRia.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class MensajeController : ApiController
    {
        private readonly MensajeService _mensajeService = new MensajeService();

        [Route("Api/Mensaje")]
        [HttpGet]
        [Authorize]
        public List<Mensaje> ObtenerMensajes([FromUri] string usuario)
        {
            List<Mensaje> listMensajesResult = new List<Mensaje>();
            try
            {
                var listMesajes = _mensajeService.ObtenerListaMensajeService(usuario);
                if (listMesajes != null)
                {
                    var config = new AutoMapper.MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<SyraTra.Model.VistaMensajeModel, Mensaje>();
                    });
                    AutoMapper.IMapper iMapper = config.CreateMapper();
                    foreach (SyraTra.Model.VistaMensajeModel item in listMesajes)
                    {
                        Mensaje mensaje = iMapper.Map<SyraTra.Model.VistaMensajeModel, Mensaje>(item);
                        // Texto is copied by hand because AutoMapper matches properties by name,
                        // and the source property is called Mensaje, not Texto.
                        mensaje.Texto = item.Mensaje;
                        listMensajesResult.Add(mensaje);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listMensajesResult;
        }
    }
}
