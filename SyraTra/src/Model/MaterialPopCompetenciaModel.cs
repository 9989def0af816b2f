/*
 * Pairs a competitor POP material id with its name, both as strings.
 */
namespace SyraTra.Model
{
    public class MaterialPopCompetenciaModel
    {
        public string IdMaterialPopCompetencia { get; set; }
        public string MaterialPopCompetencia { get; set; }
    }
}
