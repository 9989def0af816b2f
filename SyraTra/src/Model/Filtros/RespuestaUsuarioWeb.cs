/*
 * Pairs one page of UsuarioWebModel results with the total page count.
 */
using System.Collections.Generic;

namespace SyraTra.Model.Filtros
{
    public class RespuestaUsuarioWeb
    {
        public List<UsuarioWebModel> UsuariosWeb { get; set; }
        public int NumeroPaginas { get; set; }
    }
}
