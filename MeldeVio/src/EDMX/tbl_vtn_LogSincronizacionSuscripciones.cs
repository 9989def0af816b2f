/*
 * Has the same six fields and types as tbl_vtn_LogSincronizacion but is a separate log type;
 * EjecucionExitosa stays false until set.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_LogSincronizacionSuscripciones
    {
        public int IdLogSincronizacion { get; set; }
        public System.DateTime FechaEjecucionSincronizacion { get; set; }
        public bool EjecucionExitosa { get; set; }
        public string PasoProcesoSincronizacion { get; set; }
        public string ProcedimientoErrorSincronizacion { get; set; }
        public string ErrorSincronizacion { get; set; }
    }
}
