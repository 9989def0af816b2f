/*
 * Holds one sale to a new client: product, FechaCirculacion, CantidadVendida at a double
 * ValorUnitarioVenta on FechaVenta, device times, GPS text and nullable sync flags.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_VentaNuevo
    {
        public long Id { get; set; }
        public string IdProducto { get; set; }
        public DateTime FechaCirculacion { get; set; }
        public int CantidadVendida { get; set; }
        public DateTime FechaVenta { get; set; }
        public double ValorUnitarioVenta { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public DateTime? FechaInicioMovil { get; set; }
        public DateTime? FechaFinMovil { get; set; }
        public DateTime? FechaRecepcionMovil { get; set; }
        public DateTime? FechaEnvioServidor { get; set; }
        public bool? EnviadoServidor { get; set; }
        public bool? RecibidoMovil { get; set; }
        public string IdUsuarioMovil { get; set; }
        /// <summary>
        /// IdClienteNuevo is a non-null long, so an unset link reads 0 rather than null.
        /// </summary>
        public long IdClienteNuevo { get; set; }
    }
}
