/*
 * Declares an authentication class whose Auth method has an empty body.
 */
namespace SyraTra.BLL
{
    public class Autenticacion
    {
        public void Auth(string user)
        {
        }
    }
}
