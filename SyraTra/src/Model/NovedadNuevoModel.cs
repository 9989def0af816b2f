/*
 * Holds one reason recorded on a visit to a new client, linked by IdClienteNuevo. The visit and
 * device timestamps are non-nullable and default to DateTime.MinValue, while the receipt time and
 * both sync flags are nullable.
 */
using System;


namespace SyraTra.Model
{
    public class NovedadNuevoModel
    {
        public long Id { get; set; }
        public string IdNovedad { get; set; }
        public System.DateTime FechaVisita { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public System.DateTime FechaInicioMovil { get; set; }
        public System.DateTime FechaFinMovil { get; set; }
        public Nullable<bool> RecibidoMovil { get; set; }
        public Nullable<bool> EnviadoServidor { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        public string IdUsuarioMovil { get; set; }
        public long IdClienteNuevo { get; set; }
    }
}
