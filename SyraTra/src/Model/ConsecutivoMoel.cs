/*
 * Pairs a user string with an integer sequence number. An unset number reads as 0.
 */
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class ConsecutivoMoel
    {
        #region properties

        public string usuario { get; set; }
        public int consecutivo { get; set; }

        #endregion
    }
}
