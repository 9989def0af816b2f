/*
 * Pairs a sales office code with its name; MargenMicroaliadoModel and
 * ProductoFlashCompetenciaModel hold lists of these.
 */
namespace SyraTra.Model
{
    public class OficinaVentaModel
    {
        public string IdOficinaVentas { get; set; }
        public string OficinaVentas { get; set; }
    }
}
