using System;
using System.Collections.Generic;

namespace SyraTra.Model
{
    /// <summary>
    /// Customer data-update record sent in batches to ActualizacionDatosService. The three List
    /// properties at the end must not be null: the service walks each one, and a null list makes
    /// the whole batch fail and return false.
    /// </summary>
    public class ActualizacionDatosModel
    {
        public int Id { get; set; }
        public DateTime? Fecha { get; set; }
        public string IdCliente { get; set; }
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
        /// <summary>
        /// Ids of promotional material looked up one by one when saving. An id that matches nothing
        /// is dropped without error.
        /// </summary>
        public List<string> ListMaterialPopGaltatro { get; set; }
        public List<string> ListMaterialPopCompetencia { get; set; }
        /// <summary>
        /// Publication ids, resolved the same way as the material lists. Pass an empty list, not
        /// null, when there are none.
        /// </summary>
        public List<string> ListPublicacion { get; set; }
    }
}
