using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    /// <summary>
    /// Customer data update captured on a mobile device and then uploaded to the server.
    /// </summary>
    public class ActualizacionDatosModel
    {
        #region properties
        public long Id { get; set; }
        public string IdCliente { get; set; }
        public string TipoEstablecimiento { get; set; }
        public string Area { get; set; }
        public string AtiendeDomicilio { get; set; }
        public string SectorInfluencia { get; set; }
        public string HorarioApertura { get; set; }
        public string HorarioCierre { get; set; }
        /// <summary>
        /// Kept as a string, like the other yes/no answers in this model.
        /// </summary>
        public string ExhibicionGaltatro { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public string Propietario { get; set; }
        public string Ruta { get; set; }
        public string Rutero { get; set; }
        /// <summary>
        /// One flag per weekday for the days the establishment closes, stored as strings.
        /// </summary>
        public string DiaCierreLunes { get; set; }
        public string DiaCierreMartes { get; set; }
        public string DiaCierreMiercoles { get; set; }
        public string DiaCierreJueves { get; set; }
        public string DiaCierreViernes { get; set; }
        public string DiaCierreSabado { get; set; }
        public string DiaCierreDomingo { get; set; }
        public string IdUsuarioMovil { get; set; }
        /// <summary>
        /// Start and end of the capture on the device. Both are null until it sets them.
        /// </summary>
        public Nullable<System.DateTime> FechaInicioMovil { get; set; }
        public Nullable<System.DateTime> FechaFinMovil { get; set; }
        /// <summary>
        /// Coordinates are kept as text, so no numeric range is enforced here.
        /// </summary>
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        /// <summary>
        /// RecibidoMovil, EnviadoServidor and ErrorSubida track sync state. ErrorSubidaDescripcion
        /// holds the reason when the upload failed.
        /// </summary>
        public bool RecibidoMovil { get; set; }
        public bool EnviadoServidor { get; set; }
        public Nullable<System.DateTime> FechaEnvioServidor { get; set; }
        public bool ErrorSubida { get; set; }
        public string ErrorSubidaDescripcion { get; set; }
        /// <summary>
        /// Lists of selected item ids. They are null unless assigned, so check before iterating.
        /// </summary>
        public List<string> ListMaterialPopGaltatro { get; set; }
        public List<string> ListMaterialPopCompetencia { get; set; }
        public List<string> ListPublicacion { get; set; }
        #endregion
    }
}
