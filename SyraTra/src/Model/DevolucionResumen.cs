/*
 * Summarizes a mobile user's returns and collections for one date. It gives one returned count per
 * weekday plus four named special days and a no-daily bucket, money totals by type of payment, and
 * counts of clients modified or with a novelty. Every value is nullable, so a missing figure is
 * null rather than 0.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class DevolucionResumen
    {
        #region properties
        public string IdUsuarioMovil { get; set; }
        public Nullable<System.DateTime> Fecha { get; set; }
        /// <summary>
        /// Returned quantities are long? counts, while the money totals further down are double?.
        /// </summary>
        public Nullable<long> TotalDevuelto { get; set; }
        public Nullable<long> DevolucionLunes { get; set; }
        public Nullable<long> DevolucionMartes { get; set; }
        public Nullable<long> DevolucionMiercoles { get; set; }
        public Nullable<long> DevolucionJueves { get; set; }
        public Nullable<long> DevolucionViernes { get; set; }
        public Nullable<long> DevolucionSabado { get; set; }
        public Nullable<long> DevolucionDomingo { get; set; }
        /// <summary>
        /// These buckets are separate from the seven weekday fields above, and nothing here states
        /// how they relate to TotalDevuelto.
        /// </summary>
        public Nullable<long> DevolucionLunesFestivo { get; set; }
        public Nullable<long> DevolucionMiercolesMotor { get; set; }
        public Nullable<long> DevolucionJuevesElenco { get; set; }
        public Nullable<long> DevolucionJuevesCarrusel { get; set; }
        public Nullable<long> DevolucionNoDiario { get; set; }
        /// <summary>
        /// These are money totals by payment type: cash, client payments, cheques, deposits and
        /// redotación. They are stored values, not sums computed here.
        /// </summary>
        public Nullable<double> TotalEfectivo { get; set; }
        public Nullable<double> TotalAbonadoClientes { get; set; }
        public Nullable<double> TotalCheques { get; set; }
        public Nullable<double> TotalConsignacion { get; set; }
        public Nullable<double> TotalRedotacion { get; set; }
        /// <summary>
        /// Client counts are int?, kept apart from the long quantities.
        /// </summary>
        public Nullable<int> ClientesModificados { get; set; }
        public Nullable<int> ClientesConNovedad { get; set; }
        #endregion

    }
}
