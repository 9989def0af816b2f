/*
 * Row shape holding one string value, CedulaUsuario.
 */
using System;

namespace MeldeVio.EDMX
{
    public class sp_lorvara_ObtenerEstructuraMicroaliadoUsuarioMovil_Result
    {
        public string CedulaUsuario { get; set; }
    }
}
