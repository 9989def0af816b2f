/*
 * Logs one run of a synchronization step: when it ran, whether it succeeded, and the step,
 * procedure and error text. FechaEjecucionSincronizacion is required, so an unset value holds
 * DateTime.MinValue.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_LogSincronizacion
    {
        public int IdLogSincronizacion { get; set; }
        public System.DateTime FechaEjecucionSincronizacion { get; set; }
        public bool EjecucionExitosa { get; set; }
        public string PasoProcesoSincronizacion { get; set; }
        public string ProcedimientoErrorSincronizacion { get; set; }
        public string ErrorSincronizacion { get; set; }
    }
}
