namespace CymeRia.Models
{
    /// <summary>
    /// The kind of customer a seller's device registers, stored by name in TipoCliente.
    /// </summary>
    public enum Cliente
    {
        Nuevo
    }
}
