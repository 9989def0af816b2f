/*
 * Declares an empty internal Login class with no members.
 */
#region


#endregion

namespace MeldeVio.BLL
{
    internal class Login
    {
    }
}
