/*
 * Holds a named product with a FechaInicio to FechaFin span, a Habilitado flag and its linked
 * tbl_vtn_OficinaVentas set.
 */
using System;
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_ProdutoFlashCompetencia
    {
        public tbl_vtn_ProdutoFlashCompetencia()
        {
            // The set starts empty, so Add works at once; the setter can still replace it.
            this.tbl_vtn_OficinaVentas = new HashSet<tbl_vtn_OficinaVentas>();
        }

        public int Id { get; set; }
        public string NombreProducto { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public bool Habilitado { get; set; }
        public virtual ICollection<tbl_vtn_OficinaVentas> tbl_vtn_OficinaVentas { get; set; }
    }
}
