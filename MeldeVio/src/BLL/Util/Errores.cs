namespace MeldeVio.BLL.Util
{
    /// <summary>
    /// Lista de errores
    /// </summary>
    enum Errores
    {
        /// <summary>
        /// The explicit values start at 1, so zero is not a named member.
        /// </summary>
        Aplicacion = 1,
        Usuario = 2,
    }
}
