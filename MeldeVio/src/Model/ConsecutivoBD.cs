/*
 * Pairs a user identifier with an integer sequence number.
 */
namespace MeldeVio.Model
{
    public class ConsecutivoBD
    {
        public string usuario { get; set; }

        public int consecutivo { get; set; }
    }
}
