/*
 * Holds one competitor sales report for a client: a reason code, an optional product, the
 * dispatched and pending quantities, and the device, position and sync fields.
 */
using System;


namespace SyraTra.Model
{
    public class FlashVentaCompetenciaModel
    {
        public long Id { get; set; }
        public string IdCliente { get; set; }
        public int IdNovedad { get; set; }
        /// <summary>
        /// IdProducto is nullable, so a report can lack a product, while the non-nullable IdNovedad
        /// defaults to 0.
        /// </summary>
        public Nullable<int> IdProducto { get; set; }
        public int CantidadDespachada { get; set; }
        public int CantidadPendiente { get; set; }
        public string IdUsuarioMovil { get; set; }
        public Nullable<System.DateTime> FechaInicioMovil { get; set; }
        public Nullable<System.DateTime> FechaFinMovil { get; set; }
        public Nullable<System.DateTime> FechaServidor { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        public bool RecibidoMovil { get; set; }
        public Nullable<System.DateTime> FechaEnvioServidor { get; set; }
        public bool EnviadoServidor { get; set; }
        public Nullable<System.DateTime> FechaCirculacion { get; set; }
    }
}
