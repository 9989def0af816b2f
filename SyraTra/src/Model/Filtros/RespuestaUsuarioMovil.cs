/*
 * Pairs one page of UsuarioMovilModel results with the total page count.
 */
using System.Collections.Generic;

namespace SyraTra.Model.Filtros
{
    public class RespuestaUsuarioMovil
    {
        public List<UsuarioMovilModel> UsuariosMovil { get; set; }
        public int NumeroPaginas { get; set; }
    }
}
