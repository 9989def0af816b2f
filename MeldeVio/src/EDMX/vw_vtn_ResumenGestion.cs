/*
 * Holds one summary per IdUsuarioMovil and Fecha: returned counts per day type, money totals by
 * payment kind, and counts of modified clients and clients with a novedad.
 */
using System;

namespace MeldeVio.EDMX
{
    public class vw_vtn_ResumenGestion
    {
        public string IdUsuarioMovil { get; set; }
        public Nullable<DateTime> Fecha { get; set; }
        /// <summary>
        /// Counts are long? and totals double?, so adding them with + gives null when any term is
        /// null: 5 + null is null, not 5, unless each term is written with ?? 0.
        /// </summary>
        public Nullable<long> TotalDevuelto { get; set; }
        public Nullable<long> DevolucionLunes { get; set; }
        public Nullable<long> DevolucionMartes { get; set; }
        public Nullable<long> DevolucionMiercoles { get; set; }
        public Nullable<long> DevolucionJueves { get; set; }
        public Nullable<long> DevolucionViernes { get; set; }
        public Nullable<long> DevolucionSabado { get; set; }
        public Nullable<long> DevolucionDomingo { get; set; }
        public Nullable<long> DevolucionLunesFestivo { get; set; }
        public Nullable<long> DevolucionMiercolesMotor { get; set; }
        public Nullable<long> DevolucionJuevesElenco { get; set; }
        public Nullable<long> DevolucionJuevesCarrusel { get; set; }
        public Nullable<long> DevolucionNoDiario { get; set; }
        /// <summary>
        /// The totals are double, so sums can pick up binary rounding: 0.1 + 0.2 gives
        /// 0.30000000000000004.
        /// </summary>
        public Nullable<double> TotalEfectivo { get; set; }
        public Nullable<double> TotalAbonadoClientes { get; set; }
        public Nullable<double> TotalCheques { get; set; }
        public Nullable<double> TotalConsignacion { get; set; }
        public Nullable<double> TotalRedotacion { get; set; }
        public Nullable<int> ClientesModificados { get; set; }
        public Nullable<int> ClientesConNovedad { get; set; }
    }
}
