/*
 * Holds one logged Accion on a device user: who acted and when, plus a flat copy of the user's
 * roles, IMEI, phone, names and sales-area fields.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_UsuarioMovilAuditor
    {
        public long Id { get; set; }
        public string Accion { get; set; }
        public DateTime FechaAccion { get; set; }
        public string UsuarioAccion { get; set; }
        public int IdRolMovil { get; set; }
        public int? IdRolWeb { get; set; }
        public string IdCentroDistribucion { get; set; }
        public string IdAlmacen { get; set; }
        public string CedulaUsuario { get; set; }
        public string IMEI { get; set; }
        public string NumeroCelular { get; set; }
        public string PrimerNombre { get; set; }
        public string SegundoNombre { get; set; }
        public string PrimerApellido { get; set; }
        public string SegundoApellido { get; set; }
        public bool Impresion { get; set; }
        public DateTime? FechaIMEIInicio { get; set; }
        public DateTime? FechaIMEIFin { get; set; }
        /// <summary>
        /// These four are single strings, while tbl_vtn_UsuarioMovil keeps the same areas as
        /// collections, so filling them from a user means picking or joining values.
        /// </summary>
        public string OrganizacionVenta { get; set; }
        public string OficinaVenta { get; set; }
        public string ZonaVenta { get; set; }
        public string GrupoVendedor { get; set; }
    }
}
