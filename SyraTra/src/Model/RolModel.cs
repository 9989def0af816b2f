/*
 * Id and name of a role, listed in UsuarioWebModel.Roles.
 */
namespace SyraTra.Model
{
    public class RolModel
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
    }
}
