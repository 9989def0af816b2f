/*
 * Carries a customer data update as plain strings, so every value arrives here unparsed and
 * unchecked, including dates, coordinates and closing-day flags. The three lists hold ids only,
 * not the related records they point to.
 */
using System.Collections.Generic;

namespace CymeRia.Models
{
    /// <summary>
    /// A customer data update as a seller's device sends it, with the ids of the material and publications seen.
    /// </summary>
    public class ActualizacionDatos
    {
        public string IdCliente { get; set; }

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
        /// Each weekday has its own string field, one per day from Monday to Sunday. No format or
        /// set of allowed values is imposed on them here.
        /// </summary>
        public string DiaCierreLunes { get; set; }

        public string DiaCierreMartes { get; set; }

        public string DiaCierreMiercoles { get; set; }

        public string DiaCierreJueves { get; set; }

        public string DiaCierreViernes { get; set; }

        public string DiaCierreSabado { get; set; }

        public string DiaCierreDomingo { get; set; }

        public string IdUsuarioMovil { get; set; }

        public string Latitud { get; set; }

        public string Longitud { get; set; }

        /// <summary>
        /// The four dates are kept as text, and this class neither parses nor validates them.
        /// </summary>
        public string FechaInicioMovil { get; set; }

        public string FechaFinMovil { get; set; }

        public string FechaRecepcionMovil { get; set; }

        public string FechaEnvioServidor { get; set; }

        /// <summary>
        /// These lists have no initializer, so a list that is never set stays null rather than
        /// empty.
        /// </summary>
        public List<string> ListaIdMaterialPopGaltatro { get; set; }

        public List<string> ListaIdMaterialPopCompetencia { get; set; }

        public List<string> ListaIdPublicacion { get; set; }
    }
}
