/*
 * Shape of a mobile user in a report: names, id number, login, role ids and names, and the
 * assigned distribution center and warehouse. It also carries the sales offices, seller groups,
 * zones and organizations as model lists, each with a matching text field, plus phone, IMEI and
 * audit fields. The mobile role is a plain int and always has a value, while the web role id and
 * both audit dates are nullable.
 */
using System;
using System.Collections.Generic;

namespace SyraTra.Model
{
    public class ReporteUsuarioMovilModel
    {
        public int IdRolMovil { get; set; }
        public string RolMovil { get; set; }
        public int? IdRolWeb { get; set; }
        public string RolWeb { get; set; }
        public bool Habilitado { get; set; }
        public bool Impresion { get; set; }
        public string PrimerNombre { get; set; }
        public string SegundoNombre { get; set; }
        public string PrimerApellido { get; set; }
        public string SegundoApellido { get; set; }
        public string CedulaUsuario { get; set; }
        public string Usuario { get; set; }
        public string CentroDistribucion { get; set; }
        public string Almacen { get; set; }
        public string IdCentroDistribucion { get; set; }
        /// <summary>
        /// The warehouse id is spelled idAlmacen here, while the other id properties start with a
        /// capital letter.
        /// </summary>
        public string idAlmacen { get; set; }

        public List<OficinaVentaModel> OficinaVentas { get; set; }
        public List<GrupoVendedorModel> GrupoVendedor { get; set; }
        public List<ZonaVentaModel> ZonaVentas { get; set; }
        public List<OrganizacionVentaModel> OrganizacionVentas { get; set; }
        /// <summary>
        /// These four text fields sit next to the lists above; the class sets neither, and nothing
        /// in it ties them to IncluirHistorial.
        /// </summary>
        public string OficinaVentasHistorial { get; set; }
        public string GrupoVendedorHistorial { get; set; }
        public string ZonaVentasHistorial { get; set; }
        public string OrganizacionVentasHistorial { get; set; }
        public string NumeroCelular { get; set; }
        public string IMEI { get; set; }
        public bool IncluirHistorial { get; set; }
        public DateTime? FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public DateTime? FechaModificacion { get; set; }
        public string UsuarioModificacion { get; set; }
    }
}
