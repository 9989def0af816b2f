/*
 * Carries a web user with DataAnnotations on its id, login, payer and acting-user fields, plus the
 * sales structure as both string sequences and model lists, and the list of roles. Only Usuario is
 * marked Required among the strings. ResponsablePago and UsuarioAccion may be null or empty, but
 * when present they must be letters and digits within their length limits. The patterns pass only
 * when the match covers the whole value, so "abc 1" fails as a Usuario.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class UsuarioWebModel
    {
        /// <summary>
        /// A negative id fails both the Range check and the digits-only pattern; zero passes.
        /// </summary>
        [DisplayName("IdUsuarioWeb")]
        [Range(0, 9999999999, ErrorMessage = "El IdUsuarioWeb debe tener como maximo 10 caracteres.")]
        [RegularExpression(@"(^[0-9]+)", ErrorMessage = "Ingrese un IdUsuarioWeb válido")]
        public int Id { get; set; }

        /// <summary>
        /// Required, at most 32 characters, letters and digits only, so underscores, dots and
        /// spaces fail.
        /// </summary>
        [DisplayName("Usuario Web")]
        [StringLength(32, ErrorMessage = "El Usuario Web dese se menor a 32 caracteres.")]
        [RegularExpression(@"(^[A-Za-z0-9]+)", ErrorMessage = "Ingrese un Usuario Web válido")]
        [Required(ErrorMessage = "Usuario web es requerido")]
        public string Usuario { get; set; }

        [DisplayName("Habilitado")]
        public bool Habilitado { get; set; }

        /// <summary>
        /// Optional; when given, at most 10 letters and digits.
        /// </summary>
        [DisplayName("Responsable Pago")]
        [StringLength(10, ErrorMessage = "El Responsable Pago Web dese se menor a 10 caracteres.")]
        [RegularExpression(@"(^[A-Za-z0-9]+)", ErrorMessage = "Ingrese un Responsable Pago válido")]
        public string ResponsablePago { get; set; }

        /// <summary>
        /// Optional; when given, at most 15 letters and digits.
        /// </summary>
        [DisplayName("Usuario Accion")]
        [StringLength(15, ErrorMessage = "El Usuario Accion Pago Web dese se menor a 15 caracteres.")]
        [RegularExpression(@"(^[A-Za-z0-9]+)", ErrorMessage = "Ingrese un Usuario Accion válido")]
        public string UsuarioAccion { get; set; }
        [DisplayName("UsuarioMovil")]
        public bool? UsuarioMovil { get; set; }
        [DisplayName("Fecha")]
        public DateTime? Fecha { get; set; }
        /// <summary>
        /// Rol is a non-nullable int, so it always holds a value and is 0 when never set.
        /// </summary>
        [DisplayName("Rol")]
        [Required(ErrorMessage = "Rol es requerido")]
        public int Rol { get; set; }
        /// <summary>
        /// Plain id strings for the sales structure, next to the model lists below; the class does
        /// not keep the two in step.
        /// </summary>
        public IEnumerable<string> OficinaVentasString { get; set; }
        public IEnumerable<string> GrupoVendedorString { get; set; }
        public IEnumerable<string> ZonaVentasString { get; set; }
        public IEnumerable<string> OrganizacionVentasString { get; set; }
        public List<OficinaVentaModel> OficinaVentas { get; set; }
        public List<GrupoVendedorModel> GrupoVendedor { get; set; }
        public List<ZonaVentaModel> ZonaVentas { get; set; }
        public List<OrganizacionVentaModel> OrganizacionVentas { get; set; }
        public List<RolModel> Roles { get; set; }
    }
}
