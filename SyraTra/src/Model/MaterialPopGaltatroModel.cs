/*
 * Pairs a Galtatro POP material id with its name, both as strings.
 */
namespace SyraTra.Model
{
    public class MaterialPopGaltatroModel
    {
        public string IdMaterialPopGaltatro { get; set; }
        public string MaterialPopGaltatro { get; set; }
    }
}
