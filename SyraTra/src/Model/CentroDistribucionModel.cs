/*
 * Pairs a distribution-centre id with its name, both held as strings.
 */
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class CentroDistribucionModel
    {
        #region properties
        public string IdCentroDistribucion { get; set; }
        public string CentroDistribucion { get; set; }
        #endregion
    }
}
