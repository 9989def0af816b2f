/*
 * Tests the mobile-user service end to end against the database, the way the admin site calls it.
 * Each test builds its own sales structure and roles with the private helpers, goes through the
 * service to insert, read, update, change state, check or delete users, and then checks the stored
 * rows directly with SQL. Failure paths are checked by counting matching rows in tbl_vtn_ralrovex
 * before and after a call. Correo reads mail files from a folder to check that a notice was sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SyraTra;
using SyraTra.BLL;
using SyraTra.Model;
using Xunit;

namespace Tests
{
    /// <summary>B3: the mobile users as the admin site calls UsuarioMovilService.</summary>
    public class UsuarioMovilTests
    {
        /// <summary>
        /// Counts rows of tbl_vtn_ralrovex whose mensajeerror matches a LIKE pattern; a test reads
        /// the count before a failing call and expects exactly one more row after it, so rows left
        /// by earlier runs do not matter.
        /// </summary>
        private const string Log = "select count(*) from tbl_vtn_ralrovex where mensajeerror like @p0";

        /// <summary>A new organisation, office, seller group, zone, centre and warehouse: their ids in that order.</summary>
        private static string[] Estructura()
        {
            // Six ids, one per level, which fill @p0 to @p5 of the inserts below in this order.
            string[] e = Enumerable.Range(0, 6).Select(i => Db.Unique()).ToArray();
            // Each name is a fixed word plus the level's own id, so reads can be checked as "Org "
            // + e[0], "Zona " + e[3] and so on. The warehouse row also takes the centre id @p4.
            // Each call makes a structure of its own, so two calls give two unrelated structures.
            Db.Scalar("insert into tbl_vtn_organizacionventas values (@p0, 'Org ' || @p0); insert into tbl_vtn_oficinaventas values (@p1, 'Oficina ' || @p1); " +
                      "insert into tbl_vtn_grupovendedor values (@p2, 'Grupo ' || @p2); insert into tbl_vtn_zonaventas values (@p3, 'Zona ' || @p3); " +
                      "insert into tbl_vtn_centrodistribucion values (@p4, 'Centro ' || @p4); insert into tbl_vtn_almacen values (@p5, @p4, 'Almacen ' || @p5, 'Luis')", e.Cast<object>().ToArray());
            // Index order is organisation 0, office 1, seller group 2, zone 3, centre 4, warehouse
            // 5, which is how Modelo and the assertions read the array.
            return e;
        }

        /// <summary>
        /// Inserts a role named 'Vendedor' into the given table and returns its generated id. The
        /// table name is concatenated into the SQL, and the callers here pass only literal table
        /// names.
        /// </summary>
        private static int Rol(string tabla)
        {
            return Convert.ToInt32(Db.Scalar("insert into " + tabla + " (nombre) values ('Vendedor') returning id"));
        }

        /// <summary>
        /// Builds a user whose other fields all follow from the cedula: user "u" + cedula, IMEI
        /// equal to the cedula, phone "3" + cedula. Tests use this to predict logins and repeated
        /// data. It links exactly one entry of each structure level, and IMEIActivo is left unset.
        /// </summary>
        private static UsuarioMovilModel Modelo(string cedula, string[] e, int rolMovil, int rolWeb)
        {
            return new UsuarioMovilModel
            {
                CedulaUsuario = cedula, PrimerNombre = "Ana", PrimerApellido = "Ruiz", Usuario = "u" + cedula, Clave = "secreta", Habilitado = true,
                IMEI = cedula, NumeroCelular = "3" + cedula, IdRolMovil = rolMovil, IdRolWeb = rolWeb, IdCentroDistribucion = e[4], IdAlmacen = e[5], UsuarioAccion = "admin",
                OrganizacionVentas = new List<OrganizacionVentaModel> { new OrganizacionVentaModel { IdOrganizacionVentas = e[0] } },
                OficinaVentas = new List<OficinaVentaModel> { new OficinaVentaModel { IdOficinaVentas = e[1] } },
                GrupoVendedor = new List<GrupoVendedorModel> { new GrupoVendedorModel { IdGrupoVendedor = e[2] } },
                ZonaVentas = new List<ZonaVentaModel> { new ZonaVentaModel { IdZonaVenta = e[3] } },
            };
        }

        /// <summary>
        /// A second user on another structure checks that reading one user does not mix in the
        /// other user's structure.
        /// </summary>
        [Fact]
        public void InsertaYLeeLosUsuariosConClaveAuditoriaEstructuraYUsuarioWeb()
        {
            var servicio = new UsuarioMovilService();
            string[] e = Estructura(), otra = Estructura();
            int rolMovil = Rol("tbl_vtn_rolmovil"), rolWeb = Rol("tbl_vtn_rol");
            string cedula = Db.Unique(), otro = Db.Unique();
            Assert.True(servicio.InsertarUsuarioMovilService(Modelo(cedula, e, rolMovil, rolWeb)));
            Assert.True(servicio.InsertarUsuarioMovilService(Modelo(otro, otra, rolMovil, rolWeb)));

            UsuarioMovilModel leido = servicio.ObtenerListaUsuarioMovilService(cedula);
            // A fresh insert is expected to read back with CambioClave false, IMEIActivo true and
            // Consecutivo 0, and with the centre and warehouse names resolved from their ids.
            Assert.Equal(new object[] { "u" + cedula, "Centro " + e[4], "Almacen " + e[5], false, true, 0d },
                         new object[] { leido.Usuario, leido.CentroDistribucion, leido.Almacen, leido.CambioClave, leido.IMEIActivo, leido.Consecutivo });
            Assert.Equal("Org " + e[0], leido.OrganizacionVentas.Single().OrganizacionVentas);
            Assert.Equal("Oficina " + e[1], leido.OficinaVentas.Single().OficinaVentas);
            Assert.Equal("Grupo " + e[2], leido.GrupoVendedor.Single().GrupoVendedor);
            Assert.Equal("Zona " + e[3], leido.ZonaVentas.Single().ZonaVenta);
            // The call without an argument returns every user, so the second user is picked out by
            // cedula before its zone is checked.
            Assert.Equal("Zona " + otra[3], servicio.ObtenerListaUsuarioMovilService().Single(u => u.CedulaUsuario == otro).ZonaVentas.Single().ZonaVenta);

            // The password is stored as its MD5 hex; the audit row and the web user carry the structure and the role.
            Assert.Equal("4f742ed56b951d2d966361bfae6f3eb4", Db.Scalar("select clave from tbl_vtn_usuariomovil where cedulausuario = @p0", cedula));
            // The audit row stores the office as its name and the zone as its id, each in brackets
            // followed by ", ". For an office id X that gives "[Oficina X], ".
            Assert.Equal(1L, Db.Count("select count(*) from tbl_vtn_usuariomovilauditor where cedulausuario = @p0 and accion = 'INSERT' and oficinaventa = @p1 and zonaventa = @p2",
                                      cedula, "[Oficina " + e[1] + "], ", "[" + e[3] + "], "));
            // The insert also creates a web user flagged usuariomovil, linked to the web role and
            // to the office. The office link is joined on the web user's id.
            Assert.Equal(1L, Db.Count("select count(*) from tbl_vtn_usuarioweb w join tbl_vtn_usuariowebrol r on r.idusuario = w.id join tbl_vtn_usuarioweboficinaventas o on o.id = w.id " +
                                      "where w.usuario = @p0 and w.usuariomovil and r.idrole = @p1 and o.idoficinaventas = @p2", "u" + cedula, rolWeb, e[1]));
        }

        /// <summary>
        /// The update moves the user to a new structure and a new web role, and renames its login
        /// from "u" to "v" + cedula.
        /// </summary>
        [Fact]
        public void ActualizaElUsuarioYSuUsuarioWeb()
        {
            string[] e = Estructura(), nueva = Estructura();
            int rolMovil = Rol("tbl_vtn_rolmovil"), rolWeb = Rol("tbl_vtn_rol"), otroRol = Rol("tbl_vtn_rol");
            string cedula = Db.Unique();
            Assert.True(new UsuarioMovilService().InsertarUsuarioMovilService(Modelo(cedula, e, rolMovil, rolWeb)));
            UsuarioMovilModel cambio = Modelo(cedula, nueva, rolMovil, otroRol);
            cambio.PrimerNombre = "Eva"; cambio.Usuario = "v" + cedula; cambio.Clave = "nueva"; cambio.IMEIActivo = true;
            var servicio = new UsuarioMovilService();
            Assert.True(servicio.UpdateUsuarioMovilService(cambio));

            UsuarioMovilModel leido = servicio.ObtenerListaUsuarioMovilService(cedula);
            // A new plain password is stored as its hash, and the structure links are replaced by
            // those of the new structure, with none of the old ones kept.
            Assert.Equal(new[] { "Eva", "v" + cedula, "7ad4109292636b7498a9f5042081becf", nueva[0], nueva[1], nueva[2], nueva[3] },
                         new[] { leido.PrimerNombre, leido.Usuario, leido.Clave, leido.OrganizacionVentas.Single().IdOrganizacionVentas, leido.OficinaVentas.Single().IdOficinaVentas,
                                 leido.GrupoVendedor.Single().IdGrupoVendedor, leido.ZonaVentas.Single().IdZonaVenta });
            // Exactly one UPDATE audit row is expected, holding the new zone id in the same
            // bracketed form as on insert.
            Assert.Equal(1L, Db.Count("select count(*) from tbl_vtn_usuariomovilauditor where cedulausuario = @p0 and accion = 'UPDATE' and zonaventa = @p1", cedula, "[" + nueva[3] + "], "));
            // The web user follows the new login name, and both its role link and its zone link
            // are replaced.
            Assert.Equal(1L, Db.Count("select count(*) from tbl_vtn_usuarioweb w join tbl_vtn_usuariowebrol r on r.idusuario = w.id join tbl_vtn_usuariowebzonaventas z on z.id = w.id " +
                                      "where w.usuario = @p0 and r.idrole = @p1 and z.idzonaventa = @p2", "v" + cedula, otroRol, nueva[3]));

            // Sent back as stored, the hash is kept as it is.
            cambio.Clave = leido.Clave;
            // If this hash were hashed again, the stored value would change and the user could no
            // longer sign in.
            Assert.True(servicio.UpdateUsuarioMovilService(cambio));
            Assert.Equal(leido.Clave, Db.Scalar("select clave from tbl_vtn_usuariomovil where cedulausuario = @p0", cedula));
        }

        /// <summary>
        /// Checks that sign-in succeeds only while the user is enabled and its IMEI is active.
        /// </summary>
        [Fact]
        public void CambiaElEstadoYApagaElImei()
        {
            var servicio = new UsuarioMovilService();
            string[] e = Estructura();
            string cedula = Db.Unique();
            UsuarioMovilModel modelo = Modelo(cedula, e, Rol("tbl_vtn_rolmovil"), Rol("tbl_vtn_rol"));
            Assert.True(servicio.InsertarUsuarioMovilService(modelo));
            // The sign-in sends the stored hash as Password together with the IMEI, and a match
            // returns the cedula.
            var ingreso = new ExisteUsuarioModel { Usuario = "u" + cedula, Password = "4f742ed56b951d2d966361bfae6f3eb4", IMEI = cedula };
            Assert.Equal(cedula, servicio.ExisteUsuarioMovilService(ingreso));

            // A state change writes Habilitado, Impresion and CambioClave together, and a disabled
            // user's sign-in returns the empty string.
            Assert.True(servicio.UpdateUsuarioEstadoService(new UsuarioMovilModel { CedulaUsuario = cedula, Habilitado = false, Impresion = true, CambioClave = true }));
            UsuarioMovilModel leido = servicio.ObtenerListaUsuarioMovilService(cedula);
            Assert.Equal(new bool?[] { false, true, true }, new bool?[] { leido.Habilitado, leido.Impresion, leido.CambioClave });
            Assert.Equal("", servicio.ExisteUsuarioMovilService(ingreso));
            // Only Habilitado is set here, and re-enabling is enough for sign-in to match again.
            Assert.True(servicio.UpdateUsuarioEstadoService(new UsuarioMovilModel { CedulaUsuario = cedula, Habilitado = true }));
            Assert.Equal(cedula, servicio.ExisteUsuarioMovilService(ingreso));

            // An edit without IMEIActivo ends the IMEI: the phone can no longer sign in.
            Assert.True(servicio.UpdateUsuarioMovilService(modelo));
            // The IMEI is expected to be closed with both a false imeiactivo and an end date set.
            Assert.Equal(1L, Db.Count("select count(*) from tbl_vtn_usuariomovil where cedulausuario = @p0 and not imeiactivo and fechaimeifin is not null", cedula));
            Assert.Equal("", servicio.ExisteUsuarioMovilService(ingreso));
        }

        /// <summary>
        /// The second user checks that deleting one user leaves the others untouched.
        /// </summary>
        [Fact]
        public void BorraElUsuario()
        {
            var servicio = new UsuarioMovilService();
            string[] e = Estructura();
            int rolMovil = Rol("tbl_vtn_rolmovil"), rolWeb = Rol("tbl_vtn_rol");
            string cedula = Db.Unique(), otro = Db.Unique();
            Assert.True(servicio.InsertarUsuarioMovilService(Modelo(cedula, e, rolMovil, rolWeb)));
            Assert.True(servicio.InsertarUsuarioMovilService(Modelo(otro, Estructura(), rolMovil, rolWeb)));
            // The delete is given the model read back from the service, not the model used for the
            // insert.
            Assert.True(servicio.DeleteUsuarioMovilService(servicio.ObtenerListaUsuarioMovilService(cedula)));
            Assert.Null(servicio.ObtenerListaUsuarioMovilService(cedula));
            Assert.Equal("u" + otro, servicio.ObtenerListaUsuarioMovilService(otro).Usuario);
            // The delete leaves a DELETE audit row even though the user row is gone.
            Assert.Equal(1L, Db.Count("select count(*) from tbl_vtn_usuariomovilauditor where cedulausuario = @p0 and accion = 'DELETE'", cedula));

            // Created again, the user has only its new structure.
            string[] nueva = Estructura();
            // Re-creating the same cedula succeeds, which needs the delete to have removed the
            // user row. Only the new zone is read back, which needs the old links to be gone as
            // well.
            Assert.True(servicio.InsertarUsuarioMovilService(Modelo(cedula, nueva, rolMovil, rolWeb)));
            Assert.Equal(nueva[3], servicio.ObtenerListaUsuarioMovilService(cedula).ZonaVentas.Single().IdZonaVenta);
        }

        /// <summary>
        /// True when any file in the new subfolder of the mail folder contains "Cedula: " plus the
        /// cedula.
        /// </summary>
        private static bool Correo(string cedula)
        {
            // Every file is read on each call, so the result depends on mail left in the folder by
            // earlier runs.
            return Directory.GetFiles("/var/tmp/ventas-correo/new").Any(f => File.ReadAllText(f).Contains("Cedula: " + cedula));
        }

        /// <summary>
        /// Both users share one structure, so only the second insert finds a user already on it and
        /// sends a notice about itself.
        /// </summary>
        [Fact]
        public void AvisaPorCorreoSoloCuandoLaEstructuraYaTieneUsuario()
        {
            string[] e = Estructura();
            int rolMovil = Rol("tbl_vtn_rolmovil"), rolWeb = Rol("tbl_vtn_rol");
            string primero = Db.Unique(), segundo = Db.Unique();
            Assert.True(new UsuarioMovilService().InsertarUsuarioMovilService(Modelo(primero, e, rolMovil, rolWeb)));
            Assert.True(new UsuarioMovilService().InsertarUsuarioMovilService(Modelo(segundo, e, rolMovil, rolWeb)));
            Assert.False(Correo(primero));
            Assert.True(Correo(segundo));
        }

        /// <summary>
        /// Three users get logins made of a shared prefix plus "a", "b" or "c". Users a and b share
        /// structure e and role rolA, and c has the other structure and rolB.
        /// </summary>
        [Fact]
        public void FiltraYPaginaLaLista()
        {
            var servicio = new UsuarioMovilService();
            string[] e = Estructura(), otra = Estructura();
            int rolA = Rol("tbl_vtn_rolmovil"), rolB = Rol("tbl_vtn_rolmovil"), rolWeb = Rol("tbl_vtn_rol");
            string prefijo = "f" + Db.Unique(8);
            foreach (var (letra, estructura, rol) in new[] { ("a", e, rolA), ("b", e, rolA), ("c", otra, rolB) })
            {
                UsuarioMovilModel modelo = Modelo(Db.Unique(), estructura, rol, rolWeb);
                modelo.Usuario = prefijo + letra;
                Assert.True(servicio.InsertarUsuarioMovilService(modelo));
            }
            // Defaults to the upper-cased prefix, page 1 and 10 rows, and returns
            // "count:suffixes". The upper-cased name still matches, so the user filter ignores
            // case.
            Func<FiltroUsuarioMovilModel, string> usuarios = f =>
            {
                f.Usuario = f.Usuario ?? prefijo.ToUpper(); f.PaginaActual = f.PaginaActual == 0 ? 1 : f.PaginaActual; f.RegistrosPagina = f.RegistrosPagina == 0 ? 10 : f.RegistrosPagina;
                var r = servicio.ObtenerListaUsuarioMovilService(f);
                return r.NumeroPaginas + ":" + string.Concat(r.UsuariosMovil.Select(u => u.Usuario.Substring(prefijo.Length)));
            };
            // Rows come back newest first, "cba". NumeroPaginas holds the number of matching rows
            // (3), not the number of pages.
            Assert.Equal("3:cba", usuarios(new FiltroUsuarioMovilModel()));
            Assert.Equal("1:c", usuarios(new FiltroUsuarioMovilModel { RolMovil = rolB }));
            // The office, zone and seller-group filters each keep only the users linked to that
            // entry: a and b for structure e, c for the other.
            Assert.Equal("2:ba", usuarios(new FiltroUsuarioMovilModel { OficinaVenta = e[1] }));
            Assert.Equal("1:c", usuarios(new FiltroUsuarioMovilModel { ZonaVenta = otra[3] }));
            Assert.Equal("2:ba", usuarios(new FiltroUsuarioMovilModel { GrupoVendedor = e[2], RolMovil = rolA }));
            // With 2 rows per page the order c, b, a splits into page 1 = c,b and page 2 = a,
            // while the total stays 3.
            Assert.Equal("3:a", usuarios(new FiltroUsuarioMovilModel { PaginaActual = 2, RegistrosPagina = 2 }));
            // A prefix nobody has gives a total of 0 and an empty list.
            Assert.Equal("0:", usuarios(new FiltroUsuarioMovilModel { Usuario = prefijo + "x" }));
        }

        /// <summary>
        /// VerificarUsuarioMovilService returns true when some given value is already used by
        /// another user.
        /// </summary>
        [Fact]
        public void VerificaDatosRepetidosAlCrearYAlEditar()
        {
            var servicio = new UsuarioMovilService();
            string cedula = Db.Unique(), nueva = Db.Unique();
            Assert.True(servicio.InsertarUsuarioMovilService(Modelo(cedula, Estructura(), Rol("tbl_vtn_rolmovil"), Rol("tbl_vtn_rol"))));
            // The IMEI alone matches, since the existing user's IMEI equals its cedula.
            Assert.True(servicio.VerificarUsuarioMovilService(new UsuarioMovilModel { CedulaUsuario = nueva, IMEI = cedula, Operacion = "INSERT" }));
            Assert.True(servicio.VerificarUsuarioMovilService(new UsuarioMovilModel { Usuario = "u" + cedula, Operacion = "INSERT" }));
            Assert.False(servicio.VerificarUsuarioMovilService(new UsuarioMovilModel { CedulaUsuario = nueva, IMEI = nueva, NumeroCelular = nueva, Usuario = nueva, Operacion = "INSERT" }));
            // On UPDATE the user's own row is left out of the check, so resubmitting its own data
            // is not a repeat.
            Assert.False(servicio.VerificarUsuarioMovilService(new UsuarioMovilModel { CedulaUsuario = cedula, IMEI = cedula, NumeroCelular = "3" + cedula, Usuario = "u" + cedula, Operacion = "UPDATE" }));
            // On UPDATE a different cedula that carries the existing user's phone counts as a
            // repeat.
            Assert.True(servicio.VerificarUsuarioMovilService(new UsuarioMovilModel { CedulaUsuario = nueva, IMEI = nueva, NumeroCelular = "3" + cedula, Usuario = nueva, Operacion = "UPDATE" }));

            string patron = "Proyecto: MeldeVio - Clase: UsuarioMovil - Método: SelectUsuarioMovil - Error: %";
            long antes = Db.Count(Log, patron);
            // With no Operacion and only a cedula, the check returns false and logs one error from
            // the data-class SelectUsuarioMovil pattern.
            Assert.False(servicio.VerificarUsuarioMovilService(new UsuarioMovilModel { CedulaUsuario = cedula }));
            Assert.Equal(antes + 1, Db.Count(Log, patron));
        }

        [Fact]
        public void SinArgumentosLeenNullYEscribenFalse()
        {
            var servicio = new UsuarioMovilService();
            // The casts pick between the by-id overload and the filter overload, since null alone
            // would be ambiguous.
            Assert.Null(servicio.ObtenerListaUsuarioMovilService((string)null));
            Assert.Null(servicio.ObtenerListaUsuarioMovilService(""));
            // Every write, and the check, returns false for a null model. The || chain passes only
            // if each one is false.
            Assert.False(servicio.InsertarUsuarioMovilService(null) || servicio.UpdateUsuarioMovilService(null) || servicio.DeleteUsuarioMovilService(null)
                         || servicio.UpdateUsuarioEstadoService(null) || servicio.VerificarUsuarioMovilService(null));

            string patron = "Proyecto: SyraTra - Clase: UsuarioMovilService - Método: ObtenerListaUsuarioMovilService - Error: %";
            long antes = Db.Count(Log, patron);
            // Only the null filter is expected to log, and it logs at the service level.
            Assert.Null(servicio.ObtenerListaUsuarioMovilService((FiltroUsuarioMovilModel)null));
            Assert.Equal(antes + 1, Db.Count(Log, patron));
        }

        [Fact]
        public void IdDesconocidoDaNullOFalseYQuedaEnElLog()
        {
            var servicio = new UsuarioMovilService();
            string id = Db.Unique();
            Assert.Null(servicio.ObtenerListaUsuarioMovilService(id));
            // The message carries the id itself, so exactly one row matches this unique id.
            Assert.Equal(1L, Db.Count(Log, "No se encuentran registro en la tabla usuario movil para el id: " + id));
            Assert.False(servicio.UpdateUsuarioEstadoService(new UsuarioMovilModel { CedulaUsuario = id }));

            // The update failure is logged by the service and the delete failure by the data
            // class, which is why their patterns differ. The role ids 1, 1 are only there to fill
            // the model.
            var escrituras = new (string patron, Func<bool> escribir)[]
            {
                ("Proyecto: SyraTra - Clase: UsuarioMovilService - Método: UpdateUsuarioMovil - Error: %", () => servicio.UpdateUsuarioMovilService(Modelo(id, Estructura(), 1, 1))),
                ("Proyecto: MeldeVio - Clase: UsuarioMovil - Método: DeleteUsuarioMovil - Error: %", () => servicio.DeleteUsuarioMovilService(new UsuarioMovilModel { CedulaUsuario = id })),
            };
            foreach (var e in escrituras)
            {
                long antes = Db.Count(Log, e.patron);
                Assert.False(e.escribir());
                Assert.Equal(antes + 1, Db.Count(Log, e.patron));
            }
        }

        [Fact]
        public void AltasFallidasDanFalseYQuedanEnElLog()
        {
            string[] e = Estructura();
            int rolMovil = Rol("tbl_vtn_rolmovil"), rolWeb = Rol("tbl_vtn_rol");
            string cedula = Db.Unique();
            Assert.True(new UsuarioMovilService().InsertarUsuarioMovilService(Modelo(cedula, e, rolMovil, rolWeb)));

            // Three failing inserts: a centre id with no row, a null web role, and a cedula that
            // is already taken.
            UsuarioMovilModel sinCentro = Modelo(Db.Unique(), e, rolMovil, rolWeb), sinRolWeb = Modelo(Db.Unique(), e, rolMovil, rolWeb);
            sinCentro.IdCentroDistribucion = Db.Unique();
            sinRolWeb.IdRolWeb = null;
            var altas = new (string patron, UsuarioMovilModel modelo)[]
            {
                ("Proyecto: SyraTra - Clase: UsuarioMovilService - Método: InsertarUsuarioMovilService - Error: %", sinCentro),
                ("Proyecto: SyraTra - Clase: UsuarioMovilService - Método: InsertarUsuarioMovilService - Error: %", sinRolWeb),
                ("Proyecto: MeldeVio - Clase: UsuarioMovil - Método: InsertUsuarioMovil - Error: %duplicate key%", Modelo(cedula, Estructura(), rolMovil, rolWeb)),
            };
            foreach (var a in altas)
            {
                long antes = Db.Count(Log, a.patron);
                Assert.False(new UsuarioMovilService().InsertarUsuarioMovilService(a.modelo));
                Assert.Equal(antes + 1, Db.Count(Log, a.patron));
            }
            // Neither failed insert leaves a user row, so a failure after the user row was written
            // does not leave it behind.
            Assert.Equal(0L, Db.Count("select count(*) from tbl_vtn_usuariomovil where cedulausuario in (@p0, @p1)", sinCentro.CedulaUsuario, sinRolWeb.CedulaUsuario));
            // The failed duplicate leaves the original user as it was.
            Assert.Equal("u" + cedula, new UsuarioMovilService().ObtenerListaUsuarioMovilService(cedula).Usuario);
        }
    }
}
