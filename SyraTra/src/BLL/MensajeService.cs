/*
 * Moves messages between the data-layer object in the mensaje field and the SyraTra models. One
 * read copies every stored message, with its recipients, into MensajeModel. A second read maps the
 * view rows for one mobile user with AutoMapper. The write stores a message and then one recipient
 * row per user. Every method catches any exception, writes its message and inner exception to the
 * RalroVex log, and returns null or false instead of throwing, so callers must check the return
 * value.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using MeldeVio.Model;
using System;
using System.Collections.Generic;

namespace SyraTra.BLL
{
    public class MensajeService
    {
        /// <summary>
        /// Data-layer object that all three methods use for reads and writes; it is created once
        /// per service instance.
        /// </summary>
        private Mensaje mensaje = new Mensaje();
        /// <summary>
        /// Error sink written to by every catch block in this class.
        /// </summary>
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Returns null, not an empty list, when the data layer returns null or anything throws; an
        /// empty source list gives an empty list.
        /// </summary>
        public List<MensajeModel> ObtenerListaMensajeService()
        {
            List<MensajeModel> listaMensajeModel = new List<MensajeModel>();

            try
            {
                List<MensajeDB> listaMensajeDB = mensaje.SelectMensaje();
                if (listaMensajeDB != null)
                {
                    foreach (var iDB in listaMensajeDB)
                    {
                        MensajeModel mensajeModel = new MensajeModel();
                        mensajeModel.IdMensaje = iDB.IdMensaje;
                        mensajeModel.mensaje = iDB.mensaje;
                        mensajeModel.NombreWeb = iDB.NombreWeb;
                        mensajeModel.FechaEnvio = iDB.FechaEnvio;

                        // Recipients are copied field by field into a fresh list. A message whose
                        // listaUsuarioMensaje is null throws in the foreach, which ends the whole
                        // read with a logged error and a null result.
                        mensajeModel.listaUsuarioMensaje = new List<UsuarioMensajeModel>();
                        foreach (var usuario in iDB.listaUsuarioMensaje)
                        {
                            UsuarioMensajeModel modelo = new UsuarioMensajeModel();
                            modelo.IdUsuarioMovil = usuario.IdUsuarioMovil;
                            modelo.NombreUsuarioMovil = usuario.NombreUsuarioMovil;
                            mensajeModel.listaUsuarioMensaje.Add(modelo);
                        }

                        listaMensajeModel.Add(mensajeModel);
                    }

                    return listaMensajeModel;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: MensajeService - Método: ObtenerListaMensajeService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        /// <summary>
        /// Returns true only when the message insert yields an id above zero, the recipient list is
        /// non-null and every recipient insert succeeds. A valid id with an empty recipient list
        /// also returns true. A null list returns false even though the message row was already
        /// inserted.
        /// </summary>
        public bool InsertarMensajeService(MensajeModel mensajeModel)
        {
            tbl_vtn_Mensaje mensajeEDMX = new tbl_vtn_Mensaje();
            UsuarioWeb usuarioB = new UsuarioWeb();
            long id = 0;
            try
            {
                if (mensajeModel != null)
                {
                    mensajeEDMX.FechaEnvio = mensajeModel.FechaEnvio;
                    // The sender is stored by id, looked up from the web user name carried on the
                    // model.
                    mensajeEDMX.IdRemitente = usuarioB.SelectUsuarioWebUser(mensajeModel.NombreWeb).Id;
                    mensajeEDMX.Mensaje = mensajeModel.mensaje;
                    id = mensaje.InsertMensaje(mensajeEDMX);
                    if (id > 0 && mensajeModel.listaUsuarioMensaje != null)
                    {
                        foreach (var destinatario in mensajeModel.listaUsuarioMensaje)
                        {
                            tbl_vtn_MensajeDestinatario modeloDestinatario = new tbl_vtn_MensajeDestinatario();
                            modeloDestinatario.IdDestinatario = destinatario.IdUsuarioMovil;
                            modeloDestinatario.Leido = false;
                            modeloDestinatario.IdMensaje = id;
                            // The first failed recipient insert ends the loop with false; this
                            // method leaves the message and any recipient rows already inserted as
                            // they are.
                            if (!mensaje.InsertMensajeDestinatario(modeloDestinatario))
                                return false;
                        }

                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: MensajeService - Método: InsertarMensajeService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }


        /// <summary>
        /// Overload keyed by mobile user id. It reads view rows and maps each one by matching
        /// property names, returning null when the result is null or any error occurs.
        /// </summary>
        public List<VistaMensajeModel> ObtenerListaMensajeService(string IdUsuarioMovil)
        {
            List<VistaMensajeModel> listaMensajeModel = new List<VistaMensajeModel>();

            try
            {
                List<vw_vtn_mvMensajes> listaMensajeEDMX = mensaje.SelectMensaje(IdUsuarioMovil);
                if (listaMensajeEDMX != null)
                {
                    IMapper iMapper = new MapperConfiguration(cfg => cfg.CreateMap<vw_vtn_mvMensajes, VistaMensajeModel>()).CreateMapper();

                    foreach (var iEDMX in listaMensajeEDMX)
                    {
                        VistaMensajeModel mensajeModel = iMapper.Map<vw_vtn_mvMensajes, VistaMensajeModel>(iEDMX);
                        listaMensajeModel.Add(mensajeModel);
                    }

                    return listaMensajeModel;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: MensajeService - Método: ObtenerListaMensajeService - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }
    }
}
