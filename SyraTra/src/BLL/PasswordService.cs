/*
 * Changes a mobile user's password after checking the old one: the stored record is found by user
 * name and previous password, given the new password, and saved through MeldeVio.BLL.Password.
 */
using AutoMapper;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using System;

namespace SyraTra.BLL
{
    public class PasswordService
    {
        MeldeVio.BLL.Password _pasword = new MeldeVio.BLL.Password();

        private RalroVex log = new RalroVex();

        #region Update Password

        public bool UpdateUsuarioMovilService(UsuarioMovilModel usuarioMovilModel)
        {
            try
            {
                if (usuarioMovilModel != null)
                {

                    // Null when no record matches Usuario and ClaveAntigua, which ends in false
                    // with no update attempted.
                    var usuarioMovil = _pasword.SelectClientePassword(usuarioMovilModel.Usuario, usuarioMovilModel.ClaveAntigua);

                    if (usuarioMovil != null)
                    {
                        usuarioMovil.Clave = usuarioMovilModel.Clave;
                        // CambioClave is cleared in the same saved record as the new Clave.
                        usuarioMovil.CambioClave = false;
                        // True only when UpdatePasswordMovil reports success; a null model or a
                        // caught exception also gives false.
                        if (_pasword.UpdatePasswordMovil(usuarioMovil))
                        {
                            return true;
                        }
                    }                   
                }

            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra" + " - " +
                        "Clase: UsuarioMovilModel" + " - " +
                        "Método: UpdateUsuarioMovilService" + " - " +
                        "Error: " + ex.Message + " " + "INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return false;

        }

        #endregion

    }




}
