/*
 * Saves messages and their recipient links, and reads them back. Each method opens its own
 * short-lived ist_ralnenoEntities context, which is disposed before the method returns.
 * InsertMensaje returns the saved message's Id; recipient rows carry a message key in IdMensaje.
 * Failures are logged through RalroVex instead of being thrown, so callers get 0, false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.EDMX;
using MeldeVio.Model;
namespace MeldeVio.BLL
{
    public class Mensaje
    {
        /// <summary>
        /// Receives the text of every exception caught in this class.
        /// </summary>
        private BLL.Log.RalroVex log = new BLL.Log.RalroVex();
        public long InsertMensaje(tbl_vtn_Mensaje mensaje)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // Add after Attach puts the entity in the Added state, so SaveChanges inserts
                    // it. Id is read from the same object afterwards, so a key the database
                    // generates is returned.
                    ctx.tbl_vtn_Mensaje.Attach(mensaje);
                    ctx.tbl_vtn_Mensaje.Add(mensaje);
                    ctx.SaveChanges();
                    return mensaje.Id;
                }
            }
            catch (Exception ex)
            {
                // The log text names the class, the method and the inner exception, then control
                // falls through to the failure return.
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Mensaje - Método: InsertMensaje - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            // 0 means no message was saved, so a caller must check for it before using the value
            // as a message key.
            return 0;
        }
        public bool InsertMensajeDestinatario(tbl_vtn_MensajeDestinatario mensajeDestinatario)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // As in InsertMensaje, Add leaves the link row in the Added state, so
                    // SaveChanges inserts it.
                    ctx.tbl_vtn_MensajeDestinatario.Attach(mensajeDestinatario);
                    ctx.tbl_vtn_MensajeDestinatario.Add(mensajeDestinatario);
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Both keys of the link row go into the log so the failing pair can be found.
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Mensaje - Método: InsertMensajeDestinatario - Parametro: IdDestinatario: "+ mensajeDestinatario.IdDestinatario + "IdMensaje:" + mensajeDestinatario.IdMensaje + " - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;
        }
 
        /// <summary>
        /// Every message with the web user who sent it and its recipients; null after logging when
        /// the query throws.
        /// </summary>
        public List<MensajeDB> SelectMensaje()
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // Include loads the sender and each recipient's mobile user in the same query.
                    // ToList runs the query before the projection, so the name concatenation and
                    // null checks run in memory on loaded entities while the context is still
                    // open. Results come newest FechaEnvio first.
                    return ctx.tbl_vtn_Mensaje.Include("tbl_vtn_UsuarioWeb").Include("tbl_vtn_MensajeDestinatario.tbl_vtn_UsuarioMovil")
                        .OrderByDescending(m => m.FechaEnvio).ToList()
                        .Select(m => new MensajeDB
                        {
                            IdMensaje = m.Id,
                            mensaje = m.Mensaje,
                            FechaEnvio = m.FechaEnvio,
                            NombreWeb = m.tbl_vtn_UsuarioWeb != null ? m.tbl_vtn_UsuarioWeb.Usuario : null,
                            listaUsuarioMensaje = m.tbl_vtn_MensajeDestinatario.Select(d => new UsuarioMensajeModelDB
                            {
                                IdUsuarioMovil = d.IdDestinatario,
                                NombreUsuarioMovil = d.tbl_vtn_UsuarioMovil != null ? d.tbl_vtn_UsuarioMovil.PrimerNombre + " " + d.tbl_vtn_UsuarioMovil.PrimerApellido : null
                            }).ToList()
                        }).ToList();
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Mensaje - Método: SelectMensaje - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }

        /// <summary>
        /// Reads the message view for one recipient, limited to roughly the last two months.
        /// </summary>
        public List<vw_vtn_mvMensajes> SelectMensaje(string IdUsuarioMovil)
        {
            try
            {
                // The cutoff uses local time, and AddMonths clamps the day to the length of the
                // target month. Only rows strictly newer than the cutoff pass the filter.
                DateTime fechaLimite = DateTime.Now.AddMonths(-2);
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    var mensajes = ctx.vw_vtn_mvMensajes.Where(m => m.IdDestinatario.Equals(IdUsuarioMovil) && m.FechaEnvio > fechaLimite).ToList();
                    if (mensajes != null)
                    {
                        return mensajes;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: Mensaje - Método: SelectMensaje - Error: "
                    + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            // Reached only after a logged exception, so null means the query failed, while an
            // empty list means no recent messages.
            return null;
        }
    }
}
