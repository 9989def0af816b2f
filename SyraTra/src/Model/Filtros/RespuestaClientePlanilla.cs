/*
 * Pairs one page of ClienteModel results with the total page count.
 */
using System.Collections.Generic;

namespace SyraTra.Model.Filtros
{
    public class RespuestaClientePlanilla
    {
        public List<ClienteModel> Clientes { get; set; }
        public int NumeroPaginas { get; set; }
    }
}
