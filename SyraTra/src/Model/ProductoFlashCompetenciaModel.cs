/*
 * Holds a competitor product with an enabled flag, a validity window from FechaInicio to FechaFin,
 * and the sales offices it applies to.
 */
using System;
using System.Collections.Generic;
namespace SyraTra.Model
{
    public class ProductoFlashCompetenciaModel
    {
        public int Id { get; set; }
        public string NombreProducto { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public bool Habilitado { get; set; }
        public List<OficinaVentaModel> ListOficinaVentas { get; set; }
    }
}
