/*
 * Id and description of a day type.
 */
namespace SyraTra.Model
{
    public class TipoDiaModel
    {
        public int IdTipoDia { get; set; }
        public string DeTipoDia { get; set; }
    }
}
