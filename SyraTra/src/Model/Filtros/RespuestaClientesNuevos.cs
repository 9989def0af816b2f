/*
 * Pairs one page of ClienteNuevoModel results with the total page count.
 */
using System.Collections.Generic;

namespace SyraTra.Model.Filtros
{
    public class RespuestaClientesNuevos
    {
        public List<ClienteNuevoModel> ClientesNuevos { get; set; }
        public int NumeroPaginas { get; set; }
    }
}
