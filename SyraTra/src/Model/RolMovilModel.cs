/*
 * Id and name of a mobile user role.
 */
namespace SyraTra.Model
{
    public class RolMovilModel
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
    }
}
