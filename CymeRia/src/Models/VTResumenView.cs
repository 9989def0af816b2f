/*
 * Resumen is the filter a mobile user sends to request a summary over a date range, optionally
 * narrowed by sales group, office, organization and zone. ResumenGestion is the shape of the
 * summary figures. Only Resumen carries validation attributes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CymeRia.Models
{
    public class Resumen
    {
        /// <summary>
        /// fechaDesde and fechaHasta carry the FechaInicioMovil and FechaFinMovil display names.
        /// Each must be non-blank text of at most 20 characters, and nothing checks that fechaDesde
        /// comes before fechaHasta.
        /// </summary>
        [DisplayName("FechaInicioMovil")]
        [Required(ErrorMessage = "El fechaInicioMovil es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        public string fechaDesde { get; set; }

        [DisplayName("FechaFinMovil")]
        [Required(ErrorMessage = "El fechaFinMovil es obligatorio")]
        [StringLength(20, ErrorMessage = "Ingrese un fechaInicioMovil válido")]
        public string fechaHasta { get; set; }

        [DisplayName("IdUsuarioMovil")]
        [Required(ErrorMessage = "El idUsuarioMovil es obligatorio")]
        [StringLength(10, ErrorMessage = "Ingrese un idUsuarioMovil válido")]
        public string idUsuarioMovil { get; set; }

        /// <summary>
        /// These four filters have no Required attribute, and StringLength treats null as valid, so
        /// omitting them passes. A supplied value must still fit its cap: a four-character
        /// idGrupoVenta fails the limit of 3.
        /// </summary>
        [DisplayName("IdGrupoVentas")]
        [StringLength(3, ErrorMessage = "Ingrese un idGrupoVentas válido")]
        public string idGrupoVenta { get; set; }

        [DisplayName("IdOficinaVentas")]
        [StringLength(4, ErrorMessage = "Ingrese un idOficinaVentas válido")]
        public string idOficinaVenta { get; set; }

        [DisplayName("IdOrganizacionVentas")]
        [StringLength(4, ErrorMessage = "Ingrese un idOrganizacionVentas válido")]
        public string idOrganizacionVenta { get; set; }

        [DisplayName("IdZonaVenta")]
        [StringLength(6, ErrorMessage = "Ingrese un idZonaVenta válido")]
        public string idZonaVenta { get; set; }
    }

    public class ResumenGestion
    {
        /// <summary>
        /// Every figure is nullable, so a missing value stays null instead of reading as zero.
        /// Returns are counted as long, totals as double and client counts as int.
        /// </summary>
        public DateTime? Fecha { get; set; }
        public long? TotalDevuelto { get; set; }
        public long? DevolucionLunes { get; set; }
        public long? DevolucionMartes { get; set; }
        public long? DevolucionMiercoles { get; set; }
        public long? DevolucionJueves { get; set; }
        public long? DevolucionViernes { get; set; }
        public long? DevolucionSabado { get; set; }
        public long? DevolucionDomingo { get; set; }
        public long? DevolucionLunesFestivo { get; set; }
        public long? DevolucionMiercolesMotor { get; set; }
        public long? DevolucionJuevesElenco { get; set; }
        public long? DevolucionJuevesCarrusel { get; set; }
        public long? DevolucionNoDiario { get; set; }
        public double? TotalEfectivo { get; set; }
        public double? TotalAbonadoClientes { get; set; }
        public double? TotalCheques { get; set; }
        public double? TotalConsignacion { get; set; }
        public double? TotalRedotacion { get; set; }
        public int? ClientesModificados { get; set; }
        public int? ClientesConNovedad { get; set; }
    }
}
