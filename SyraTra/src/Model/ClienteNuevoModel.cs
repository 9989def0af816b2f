/*
 * Holds a new client registered from a mobile device. Its DataAnnotations attributes give the
 * lengths, character sets and required fields that validation checks. Each RegularExpression check
 * must match the whole value, and like StringLength it lets a null or empty string pass, so only
 * Required rejects missing text. Next to the client data sit the mobile-sync dates and flags,
 * optional sales-structure codes, a reference to the mobile-user entity and two lists of related
 * records.
 */
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SyraTra.Model
{
    public class ClienteNuevoModel
    {
        #region properties
        /// <summary>
        /// Range accepts 0 up to long.MaxValue. The pattern tests the number as text, so a negative
        /// value, whose text begins with a minus sign, fails it as well.
        /// </summary>
        [DisplayName("Id")]
        [Range(0, long.MaxValue, ErrorMessage = "El Id debe se menor a 32 caracteres.")]
        [RegularExpression(@"(^[0-9]+)", ErrorMessage = "Ingrese un Id valido")]
        public long Id { get; set; }

        /// <summary>
        /// This is required and takes at most 4 letters or digits. For example "CC" passes, while
        /// "C-1" fails the pattern.
        /// </summary>
        [DisplayName("IdTipoDocumento")]
        [StringLength(4, ErrorMessage = "El IdTipoDocumento debe se menor a 4 caracteres.")]
        [RegularExpression(@"(^[0-9A-Za-z]+)", ErrorMessage = "Ingrese un IdTipoDocumento valido")]
        [Required(ErrorMessage = "IdTipoDocumento es requerido")]
        public string IdTipoDocumento { get; set; }

        /// <summary>
        /// Only digits are allowed, up to 50. A value like "1020 30" fails because the pattern must
        /// cover the whole string, space included.
        /// </summary>
        [DisplayName("Documento")]
        [StringLength(50, ErrorMessage = "El Documento debe se menor a 50 caracteres.")]
        [RegularExpression(@"(^[0-9]+)", ErrorMessage = "Ingrese un Documento valido")]
        [Required(ErrorMessage = "Documento es requerido")]
        public string Documento { get; set; }

        /// <summary>
        /// Only letters, spaces, accented vowels and ñ are allowed, up to 75 characters, so digits
        /// or a hyphen make it invalid.
        /// </summary>
        [DisplayName("Nombre")]
        [StringLength(75, ErrorMessage = "El Nombre debe se menor a 75 caracteres.")]
        [RegularExpression(@"(^[A-Za-z áéíóúñÁÉÍÓÚÑ]+)", ErrorMessage = "Ingrese un Nombre valido")]
        [Required(ErrorMessage = "Nombre es requerido")]
        public string Nombre { get; set; }

        /// <summary>
        /// This uses the same letter-only pattern as Nombre but allows up to 125 characters, so a
        /// name holding a number or punctuation fails.
        /// </summary>
        [DisplayName("Establecimiento")]
        [StringLength(125, ErrorMessage = "El Establecimiento debe se menor a 125 caracteres.")]
        [RegularExpression(@"(^[A-Za-z áéíóúñÁÉÍÓÚÑ]+)", ErrorMessage = "Ingrese un Establecimiento valido")]
        [Required(ErrorMessage = "Establecimiento es requerido")]
        public string Establecimiento { get; set; }

        [DisplayName("Direccion")]
        [StringLength(125, ErrorMessage = "El Direccion debe se menor a 125 caracteres.")]
        [RegularExpression(@"(^[A-Za-z0-9 #-áéíóúñÁÉÍÓÚÑ]+)", ErrorMessage = "Ingrese un Direccion valido")]
        [Required(ErrorMessage = "Direccion es requerido")]
        public string Direccion { get; set; }

        /// <summary>
        /// Only digits are allowed, at most 12.
        /// </summary>
        [DisplayName("Ciudad")]
        [StringLength(12, ErrorMessage = "El Ciudad debe se menor a 12 caracteres.")]
        [RegularExpression(@"(^[0-9]+)", ErrorMessage = "Ingrese un Ciudad valido")]
        [Required(ErrorMessage = "Ciudad es requerido")]
        public string Ciudad { get; set; }

        /// <summary>
        /// Only digits are allowed, at most 12, so spaces, dashes or a leading plus sign are
        /// rejected.
        /// </summary>
        [DisplayName("Telefono")]
        [StringLength(12, ErrorMessage = "El Telefono debe se menor a 12 caracteres.")]
        [RegularExpression(@"(^[0-9]+)", ErrorMessage = "Ingrese un Telefono valido")]
        [Required(ErrorMessage = "Telefono es requerido")]
        public string Telefono { get; set; }

        /// <summary>
        /// This is required and holds numeric text of up to 50 digits.
        /// </summary>
        [DisplayName("Secuencia")]
        [StringLength(50, ErrorMessage = "El Secuencia debe se menor a 50 caracteres.")]
        [RegularExpression(@"(^[0-9]+)", ErrorMessage = "Ingrese una Secuencia valido")]
        [Required(ErrorMessage = "Secuencia es requerido")]
        public string Secuencia { get; set; }

        /// <summary>
        /// As a non-nullable DateTime it always has a value, so Required never fails here. When
        /// unset it reads as DateTime.MinValue.
        /// </summary>
        [DisplayName("FechaCreacion")]
        [Required(ErrorMessage = "FechaCreacion es requerido")]
        public DateTime FechaCreacion { get; set; }

        /// <summary>
        /// Its pattern and required messages refer to Secuencia, so those validation errors show
        /// that name.
        /// </summary>
        [DisplayName("TipoCliente")]
        [StringLength(15, ErrorMessage = "El TipoCliente debe se menor a 15 caracteres.")]
        [RegularExpression(@"(^[A-Z a-z0-9áéíóúñÁÉÍÓÚÑ]+)", ErrorMessage = "Ingrese una Secuencia valido")]
        [Required(ErrorMessage = "Secuencia es requerido")]
        public string TipoCliente { get; set; }

        /// <summary>
        /// This is required and takes up to 10 digits. It is kept as a string next to the
        /// tbl_vtn_UsuarioMovil reference below.
        /// </summary>
        [DisplayName("IdUsuarioMovil")]
        [StringLength(10, ErrorMessage = "El IdUsuarioMovil debe se menor a 10 caracteres.")]
        [RegularExpression(@"(^[0-9]+)", ErrorMessage = "Ingrese una IdUsuarioMovil valido")]
        [Required(ErrorMessage = "IdUsuarioMovil es requerido")]
        public string IdUsuarioMovil { get; set; }

        /// <summary>
        /// A bool can never be null, so Required always passes and an unset value is false. The
        /// same holds for EnvioServidor.
        /// </summary>
        [DisplayName("RecibidoMovil")]
        [Required(ErrorMessage = "RecibidoMovil es requerido")]
        public bool RecibidoMovil { get; set; }

        /// <summary>
        /// The pattern runs on the date's text form, which must start with a digit. A null value
        /// skips the check.
        /// </summary>
        [DisplayName("FechaRecepcionMovil")]
        [RegularExpression(@"(^[0-9].*)", ErrorMessage = "Ingrese una FechaRecepcionMovil valido")]
        public Nullable<System.DateTime> FechaRecepcionMovil { get; set; }

        /// <summary>
        /// This is optional and takes digits, dots and minus signs only. For example "-4.5981"
        /// passes, while a comma used as the decimal separator fails. Longitud follows the same
        /// rule.
        /// </summary>
        [DisplayName("Latitud")]
        [StringLength(50, ErrorMessage = "El Latitud debe se menor a 50 caracteres.")]
        [RegularExpression(@"(^[0-9.-]+)", ErrorMessage = "Ingrese una Latitud valido")]
        public string Latitud { get; set; }

        [DisplayName("Longitud")]
        [StringLength(50, ErrorMessage = "El Longitud debe se menor a 50 caracteres.")]
        [RegularExpression(@"(^[0-9.-]+)", ErrorMessage = "Ingrese una Longitud valido")]
        public string Longitud { get; set; }

        /// <summary>
        /// The three mobile timestamps below carry no checks, so any value, including null, passes
        /// validation.
        /// </summary>
        [DisplayName("FechaInicioMovil")]
        public Nullable<System.DateTime> FechaInicioMovil { get; set; }

        [DisplayName("FechaFinMovil")]
        public Nullable<System.DateTime> FechaFinMovil { get; set; }

        [DisplayName("FechaEnviadoServidor")]
        public Nullable<System.DateTime> FechaEnviadoServidor { get; set; }

        [DisplayName("EnvioServidor")]
        [Required(ErrorMessage = "EnvioServidor es requerido")]
        public bool EnvioServidor { get; set; }

        /// <summary>
        /// The sales codes are optional and limited to 2 to 6 characters.
        /// </summary>
        [DisplayName("IdOrganizacionVentas")]
        [StringLength(4, ErrorMessage = "El IdOrganizacionVentas debe se menor a 4 caracteres.")]
        [RegularExpression(@"(^[A-Za-z0-9]+)", ErrorMessage = "Ingrese una IdOrganizacionVentas valido")]
        public string IdOrganizacionVentas { get; set; }

        /// <summary>
        /// This is optional with at most 4 letters or digits. The next codes allow at most 3, 6 and
        /// 2.
        /// </summary>
        [DisplayName("IdOficinaVentas")]
        [StringLength(4, ErrorMessage = "El IdOficinaVentas debe se menor a 4 caracteres.")]
        [RegularExpression(@"(^[A-Za-z0-9]+)", ErrorMessage = "Ingrese una IdOficinaVentas valido")]
        public string IdOficinaVentas { get; set; }

        [DisplayName("IdGrupoVentas")]
        [StringLength(3, ErrorMessage = "El IdGrupoVentas debe se menor a 3 caracteres.")]
        [RegularExpression(@"(^[A-Za-z0-9]+)", ErrorMessage = "Ingrese una IdGrupoVentas valido")]
        public string IdGrupoVentas { get; set; }

        [DisplayName("IdZonaVenta")]
        [StringLength(6, ErrorMessage = "El IdZonaVenta debe se menor a 6 caracteres.")]
        [RegularExpression(@"(^[A-Za-z0-9]+)", ErrorMessage = "Ingrese una IdZonaVenta valido")]
        public string IdZonaVenta { get; set; }

        [DisplayName("IdCanalDistribucion")]
        [StringLength(2, ErrorMessage = "El IdCanalDistribucion debe se menor a 2 caracteres.")]
        [RegularExpression(@"(^[A-Za-z0-9]+)", ErrorMessage = "Ingrese una IdCanalDistribucion valido")]
        public string IdCanalDistribucion { get; set; }

        /// <summary>
        /// This is optional with up to 50 letters or digits. Spaces and punctuation fail the
        /// pattern.
        /// </summary>
        [DisplayName("ResponsablePago")]
        [StringLength(50, ErrorMessage = "El ResponsablePago debe se menor a 50 caracteres.")]
        [RegularExpression(@"(^[A-Za-z0-9]+)", ErrorMessage = "Ingrese una ResponsablePago valido")]
        public string ResponsablePago { get; set; }

        /// <summary>
        /// Habilitado has no attributes and stays null unless set.
        /// </summary>
        [DisplayName("Habilitado")]
        public Nullable<bool> Habilitado { get; set; }

        /// <summary>
        /// This is optional, up to 500 characters, and allows only plain letters, digits and
        /// spaces. Accents, ñ and punctuation all fail the pattern.
        /// </summary>
        [DisplayName("Observacion")]
        [StringLength(500, ErrorMessage = "La Observación debe se menor a 500 caracteres.")]
        [RegularExpression(@"(^[A-Za-z 0-9]+)", ErrorMessage = "Ingrese una Observacion valido")]
        public string Observacion { get; set; }

        /// <summary>
        /// This is optional with at most 4 letters or digits. Its error messages carry the
        /// Observación wording.
        /// </summary>
        [DisplayName("Departamento")]
        [StringLength(4, ErrorMessage = "La Observación debe se menor a 4 caracteres.")]
        [RegularExpression(@"(^[A-Za-z0-9]+)", ErrorMessage = "Ingrese una Observacion valido")]
        public string Departamento { get; set; }

        /// <summary>
        /// This references the mobile-user entity type itself, while IdUsuarioMovil above holds the
        /// user's id as text.
        /// </summary>
        public virtual tbl_vtn_UsuarioMovil tbl_vtn_UsuarioMovil { get; set; }

        /// <summary>
        /// The two lists carry no attributes, so a null list and an empty list both pass
        /// validation.
        /// </summary>
        public List<NovedadNuevoModel> NovedadesClienteNuevo { get; set; }

        public List<VentaNuevoModel> VentasClienteNuevo { get; set; }

        #endregion
    }
}
