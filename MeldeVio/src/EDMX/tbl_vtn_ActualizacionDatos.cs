/*
 * Entity row with a client's identity, contact, business, network and closing-day fields, together
 * with device user, coordinates, timestamps and upload status. Three collections link it to
 * tbl_vtn_MaterialPopGaltatro, tbl_vtn_MaterialPopCompetencia and tbl_vtn_Publicacion rows.
 */
using System;
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_ActualizacionDatos
    {
        /// <summary>
        /// The constructor starts the three collections as empty HashSets, so related rows can be
        /// added to a new instance without a null check.
        /// </summary>
        public tbl_vtn_ActualizacionDatos()
        {
            this.tbl_vtn_MaterialPopGaltatro = new HashSet<tbl_vtn_MaterialPopGaltatro>();
            this.tbl_vtn_MaterialPopCompetencia = new HashSet<tbl_vtn_MaterialPopCompetencia>();
            this.tbl_vtn_Publicacion = new HashSet<tbl_vtn_Publicacion>();
        }

        public long Id { get; set; }
        public DateTime? Fecha { get; set; }
        public string IdCliente { get; set; }
        /// <summary>
        /// These three are bool?, so each can be true, false or unset.
        /// </summary>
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
        /// Activo and the similar fields below, such as EntregaMaterialPop and RedBancaria, are
        /// int? rather than bool, so they can hold numbers other than 0 and 1 as well as null.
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
        public string Direccion { get; set; }
        public string Rtefte { get; set; }
        public int? Iva { get; set; }
        public string IdMunicipiosYopal { get; set; }
        public string TipoEstablecimiento { get; set; }
        public string Area { get; set; }
        public string AtiendeDomicilio { get; set; }
        public string SectorInfluencia { get; set; }
        public string HorarioApertura { get; set; }
        public string HorarioCierre { get; set; }
        public string ExhibicionGaltatro { get; set; }
        public string Telefono { get; set; }
        public string Propietario { get; set; }
        public string Ruta { get; set; }
        public string Rutero { get; set; }
        /// <summary>
        /// Each closing day is its own string column rather than part of one combined value.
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
        /// Nullable&lt;DateTime&gt; is the same type as the DateTime? fields above.
        /// </summary>
        public Nullable<DateTime> FechaInicioMovil { get; set; }
        public Nullable<DateTime> FechaFinMovil { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public Nullable<DateTime> FechaRecepcionMovil { get; set; }
        /// <summary>
        /// RecibidoMovil, EnviadoServidor and ErrorSubida are plain bool, so a new instance starts
        /// with all three false. FechaEnvioServidor and ErrorSubidaDescripcion stay null until they
        /// are set.
        /// </summary>
        public bool RecibidoMovil { get; set; }
        public bool EnviadoServidor { get; set; }
        public Nullable<DateTime> FechaEnvioServidor { get; set; }
        public bool ErrorSubida { get; set; }
        public string ErrorSubidaDescripcion { get; set; }
        /// <summary>
        /// The collections are virtual so that Entity Framework can override them in proxy types
        /// for lazy loading.
        /// </summary>
        public virtual ICollection<tbl_vtn_MaterialPopGaltatro> tbl_vtn_MaterialPopGaltatro { get; set; }
        public virtual ICollection<tbl_vtn_MaterialPopCompetencia> tbl_vtn_MaterialPopCompetencia { get; set; }
        public virtual ICollection<tbl_vtn_Publicacion> tbl_vtn_Publicacion { get; set; }
    }
}
