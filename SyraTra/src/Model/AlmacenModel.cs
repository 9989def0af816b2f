/*
 * Describes one warehouse by its id, its name, its responsible person and the distribution-centre
 * id it is filed under. All four values are strings that may be null.
 */
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class AlmacenModel
    {
        #region properties
        public string IdCentroDistribucion { get; set; }
        public string IdAlmacen { get; set; }
        public string Almacen { get; set; }
        public string Responsable { get; set; }
        #endregion
    }
}
