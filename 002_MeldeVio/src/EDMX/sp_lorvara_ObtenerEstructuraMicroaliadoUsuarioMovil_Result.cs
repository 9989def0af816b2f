using System;

namespace MeldeVio.EDMX
{
    public class sp_lorvara_ObtenerEstructuraMicroaliadoUsuarioMovil_Result
    {
    }
}
