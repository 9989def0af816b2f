/*
 * Updates a mobile user row and finds one by user name and key. Each call uses its own context and
 * logs any failure instead of throwing.
 */
using System;
using System.Linq;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;

namespace MeldeVio.BLL
{
    public class Password
    {
        private RalroVex log = new RalroVex();

        public bool UpdatePasswordMovil(tbl_vtn_UsuarioMovil usuarioMovil)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    ctx.tbl_vtn_UsuarioMovil.Attach(usuarioMovil);
                    // Every column of usuarioMovil is written exactly as passed, so the caller
                    // must supply the whole record, not only the new key.
                    ctx.Entry(usuarioMovil).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: Password - Método: UpdatePasswordMovil - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
                }
                return false;
        }

        public tbl_vtn_UsuarioMovil SelectClientePassword(string Usuario, string password)
        {
            try
            {
                using (var ctx = new ist_ralnenoEntities())
                {
                    // Both Usuario and Clave must equal the stored values exactly as given. A miss
                    // logs the user name and returns null, the same result an error gives.
                    var query = ctx.tbl_vtn_UsuarioMovil.Where(c => c.Usuario == Usuario && c.Clave == password).FirstOrDefault();
                    if (query != null)
                        return query;
                    log.InsertRalroVex("No se encuentran registro en la tabla usuario movil para el id: " + Usuario);
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex($"Proyecto: MeldeVio - Clase: Password - Método: SelectClientePassword - Error: {ex.Message} INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
    }
}
