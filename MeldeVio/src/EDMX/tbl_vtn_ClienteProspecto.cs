/*
 * Entity for a prospect client with contact, sales-structure, visit and device fields, identified
 * by string ids.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_ClienteProspecto
    {
        public string IdContactoProspecto { get; set; }
        public string IdClienteProspecto { get; set; }
        public string NombreCliente { get; set; }
        public string DireccionCliente { get; set; }
        public string Ciudad { get; set; }
        public string Telefono1 { get; set; }
        public string TelefonoMovil { get; set; }
        /// <summary>
        /// The contact date and time are text, unlike the device dates below, which are DateTime?.
        /// </summary>
        public string FechaContacto { get; set; }
        public string HoraContacto { get; set; }
        public string Observaciones { get; set; }
        public string ZonaVenta { get; set; }
        public string IdGrupoVendedor { get; set; }
        public string IdOficinaVentas { get; set; }
        /// <summary>
        /// DeOficinaVentas and DeGrupoVendedor are kept as separate strings beside IdOficinaVentas
        /// and IdGrupoVendedor, and nothing here ties the pairs together.
        /// </summary>
        public string DeOficinaVentas { get; set; }
        public string DeGrupoVendedor { get; set; }
        public DateTime? FechaRecepcionMovil { get; set; }
        public string ComentarioVisita { get; set; }
        public DateTime? FechaInicioMovil { get; set; }
        public DateTime? FechaFinMovil { get; set; }
        public string IdUsuarioMovil { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
    }
}
