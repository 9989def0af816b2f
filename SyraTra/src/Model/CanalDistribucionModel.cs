/*
 * Pairs a distribution-channel id with its name, both held as strings.
 */
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class CanalDistribucionModel
    {
        #region properties
        public string IdCanalDistribucion { get; set; }
        public string CanalDistribucion { get; set; }
        #endregion
    }
}
