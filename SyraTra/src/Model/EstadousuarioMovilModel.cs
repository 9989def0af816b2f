/*
 * Holds a mobile user's state flags by ID number; only CambioClave is nullable, so it alone can be
 * unknown.
 */
using System;

namespace SyraTra.Model
{
    public class EstadousuarioMovilModel
    {
        public bool Impresion { get; set; }
        public Nullable<bool> CambioClave { get; set; }
        public bool Habilitado { get; set; }
        public string CedulaUsuario { get; set; }
    }
}
