/*
 * Logs one error with a Guid id set by the caller, a required time, an error type and a message.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_RalroVex
    {
        public System.Guid Id { get; set; }
        public System.DateTime Fecha { get; set; }
        public string TipoError { get; set; }
        public string MensajeError { get; set; }
    }
}
