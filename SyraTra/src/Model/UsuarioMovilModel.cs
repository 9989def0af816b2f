/*
 * Carries a mobile user's identity, credentials and assignments. That covers names, id number,
 * login, the Clave and ClaveAntigua passwords, enabled, print and IMEI flags, role ids, and the
 * distribution center, warehouse and payer. It also holds single ids for zone, seller group and
 * sales office, alongside model lists of each. Operacion and UsuarioAccion are plain text fields.
 * Unlike UsuarioWebModel, no validation attributes apply, so nothing here limits length or
 * characters. Nullable fields such as Consecutivo, IdRolWeb, Fecha and CambioClave stay null
 * unless set.
 */
using System;
using System.Collections.Generic;

namespace SyraTra.Model
{
    public class UsuarioMovilModel
    {
        public string CedulaUsuario { get; set; }
        public string PrimerNombre { get; set; }
        public string SegundoNombre { get; set; }
        public string PrimerApellido { get; set; }
        public string SegundoApellido { get; set; }
        public string Usuario { get; set; }
        public string Clave { get; set; }
        public bool Habilitado { get; set; }
        public bool Impresion { get; set; }
        public string IdCentroDistribucion { get; set; }
        public string CentroDistribucion { get; set; }
        public string IdAlmacen { get; set; }
        public string Almacen { get; set; }
        public string ResponsablePago { get; set; }
        public int IdRolMovil { get; set; }
        public string NumeroCelular { get; set; }
        /// <summary>
        /// A nullable double, not an integer type.
        /// </summary>
        public double? Consecutivo { get; set; }
        public string UsuarioAccion { get; set; }
        public int? IdRolWeb { get; set; }
        public DateTime? Fecha { get; set; }
        public bool? CambioClave { get; set; }
        public string IMEI { get; set; }
        public bool IMEIActivo { get; set; }
        public string IdZonaVenta { get; set; }
        public string IdGrupoVendedor { get; set; }
        public string IdOficinaVenta { get; set; }
        public string ClaveAntigua { get; set; }
        public List<OficinaVentaModel> OficinaVentas { get; set; }
        public List<GrupoVendedorModel> GrupoVendedor { get; set; }
        public List<ZonaVentaModel> ZonaVentas { get; set; }
        public List<OrganizacionVentaModel> OrganizacionVentas { get; set; }
        public string Operacion { get; set; }
    }
}
