/*
 * Holds one no-visit record for a client with its reason code, kept as a string like the code in
 * NovedadNoGestionModel. The record also carries the usual device, position and sync fields.
 */
using System;


namespace SyraTra.Model
{
    public class NoGestionModel
    {
        public long Id { get; set; }
        public string IdCliente { get; set; }
        public string IdNovedadNoGestion { get; set; }
        public string IdUsuarioMovil { get; set; }
        public Nullable<System.DateTime> FechaInicioMovil { get; set; }
        public Nullable<System.DateTime> FechaFinMovil { get; set; }
        public Nullable<System.DateTime> FechaEnvioServidor { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public bool EnviadoServidor { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        public bool RecibidoMovil { get; set; }
    }
}
