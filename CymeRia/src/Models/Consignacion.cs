namespace CymeRia.Models
{
    /// <summary>
    /// A bank deposit reported by a seller, mapped by name onto ConsignacionModel.
    /// </summary>
    public class Consignacion
    {
        public string Valor { get; set; }

        public string NumeroConsignacion { get; set; }

        public string IdSucursal { get; set; }

        public string IdBanco { get; set; }

        public string idCuenta { get; set; }

        public string FechaConsignacion { get; set; }

        public string idUsuarioMovil { get; set; }

        public string Latitud { get; set; }

        public string Longitud { get; set; }
    }
}
