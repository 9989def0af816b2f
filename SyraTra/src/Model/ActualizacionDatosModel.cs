/*
 * Holds one client data-update record as a plain bag of properties with no logic: client identity
 * and contact details, business attributes, the closing flag for each weekday, and the fields that
 * track the record's trip from a mobile device to the server. Most members are nullable, so a
 * value never supplied stays null rather than taking a default. The exceptions are Id and the
 * three sync bools, which start at 0 and false. Three string lists carry selected item ids next to
 * the single-valued fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class ActualizacionDatosModel
    {
        #region properties
        public long Id { get; set; }
        public string IdCliente { get; set; }
        public DateTime? Fecha { get; set; }
        public bool? ActualizaDatos { get; set; }
        public bool? CreaCuenta { get; set; }
        public bool? CumpleObjetivoVenta { get; set; }
        public string Email { get; set; }
        public string Negocio { get; set; }
        public string Cc { get; set; }
        public string Nit { get; set; }
        public string PrimerNombre { get; set; }
        public string SegundoNombre { get; set; }
        public string Apellido { get; set; }
        public string SegundoApellido { get; set; }
        public DateTime? FechaNacimiento { get; set; }
        public string FotoCedula { get; set; }
        public string FotoSeguridadSocial { get; set; }
        public string TelefonoCliente { get; set; }
        public string TamanioNegocio { get; set; }
        /// <summary>
        /// Activo is an int? rather than a bool, so it can hold values other than 0 and 1, and null
        /// when unset.
        /// </summary>
        public int? Activo { get; set; }
        public string CodigoDane { get; set; }
        public string VisibleMarquesina { get; set; }
        public string Clasificacion { get; set; }
        public int? Espacio { get; set; }
        public string Propiedad { get; set; }
        public string CedulaRepresentante { get; set; }
        public int? EntregaMaterialPop { get; set; }
        public string ObservacionMaterialPop { get; set; }
        /// <summary>
        /// The network and service flags from here to TiendaBarrio are int? like Activo, so a
        /// missing answer stays distinct from 0.
        /// </summary>
        public int? RedBancaria { get; set; }
        public int? RedRecargas { get; set; }
        public int? RedSalud { get; set; }
        public int? CooperativaFuneraria { get; set; }
        public int? PuntoWifi { get; set; }
        public int? RedTransmilenio { get; set; }
        public int? MaquinasJuego { get; set; }
        public int? TiendaBarrio { get; set; }
        public string CodigoCadena { get; set; }
        public string TelefonoCliente2 { get; set; }
        public string TipoEstablecimiento { get; set; }
        public string Area { get; set; }
        public string AtiendeDomicilio { get; set; }
        public string SectorInfluencia { get; set; }
        public string HorarioApertura { get; set; }
        public string HorarioCierre { get; set; }
        public string ExhibicionGaltatro { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public string Propietario { get; set; }
        public string Ruta { get; set; }
        public string Rutero { get; set; }
        /// <summary>
        /// There is one string per weekday, Monday through Sunday, and each stays null until set.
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
        /// Nullable&lt;System.DateTime&gt; is the same type as DateTime? used above. The mixed
        /// spelling has no effect.
        /// </summary>
        public Nullable<System.DateTime> FechaInicioMovil { get; set; }
        public Nullable<System.DateTime> FechaFinMovil { get; set; }
        /// <summary>
        /// Coordinates are kept as text, so nothing here checks that they parse as numbers.
        /// </summary>
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }
        /// <summary>
        /// These bools are not nullable, so a new instance reads as not received, not sent and no
        /// upload error until they are set.
        /// </summary>
        public bool RecibidoMovil { get; set; }
        public bool EnviadoServidor { get; set; }
        public Nullable<System.DateTime> FechaEnvioServidor { get; set; }
        public bool ErrorSubida { get; set; }
        /// <summary>
        /// This pairs with ErrorSubida and is null unless a description is given.
        /// </summary>
        public string ErrorSubidaDescripcion { get; set; }
        public string Rtefte { get; set; }
        public int? Iva { get; set; }
        public string IdMunicipiosYopal { get; set; }
        /// <summary>
        /// Lists of selected item ids. The service walks each one, so a null list makes the whole
        /// batch fail and return false: pass an empty list, not null, when there are none. An id
        /// that matches nothing is dropped without error.
        /// </summary>
        public List<string> ListMaterialPopGaltatro { get; set; }
        /// <summary>
        /// These two lists have the same shape as ListMaterialPopGaltatro, and each starts null
        /// until assigned.
        /// </summary>
        public List<string> ListMaterialPopCompetencia { get; set; }
        public List<string> ListPublicacion { get; set; }
        #endregion
    }
}
