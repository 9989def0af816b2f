/*
 * Tests the web-side services against the database: web roles, mobile roles, web users with their
 * role and sales structure, and the mobile app version. Each test inserts its own data, calls the
 * service and checks the rows with SQL through IdRol and Enlaces. Failure paths are checked by
 * counting rows in tbl_vtn_ralrovex that match a pattern before and after each call, expecting
 * exactly one more.
 */
using System;
using System.Linq;
using SyraTra.BLL;
using SyraTra.Model;
using SyraTra.Model.Filtros;
using Xunit;

namespace Tests
{
    /// <summary>B3: roles, web users with their role and sales structure, and the app version, as the admin site calls their services.</summary>
    public class UsuarioWebTests
    {
        /// <summary>
        /// LIKE count over the error log table. A test expects it to rise by exactly one across a
        /// failing call.
        /// </summary>
        private const string Log = "select count(*) from tbl_vtn_ralrovex where mensajeerror like @p0";

        /// <summary>
        /// Looks a web role up by name, which works because each test gives its roles names nobody
        /// else uses.
        /// </summary>
        private static int IdRol(string nombre)
        {
            return Convert.ToInt32(Db.Scalar("select id from tbl_vtn_rol where nombre = @p0", nombre));
        }

        private static string Enlaces(string sql, int id)
        {
            return (string)Db.Scalar("select coalesce(string_agg(x::text, ',' order by x::text), '') from (" + sql + ") t(x)", id);
        }

        [Fact]
        public void RolServiceInsertaObtieneActualizaYBorra()
        {
            var servicio = new RolService();
            string nombre = Db.Unique(), nuevo = Db.Unique();
            Assert.True(servicio.InsertarRolService(new RolModel { Nombre = nombre }));
            int id = IdRol(nombre);
            Assert.Equal(nombre, servicio.ObtenerListaRolService().Single(r => r.Id == id).Nombre);
            Assert.True(servicio.UpdateRolService(new RolModel { Id = id, Nombre = nuevo }));
            Assert.Equal(nuevo, servicio.ObtenerListaRolService(id).Nombre);
            Assert.Equal(nuevo, Db.Scalar("select nombre from tbl_vtn_rol where id = @p0", id));
            Assert.True(servicio.DeleteRolService(new RolModel { Id = id }));
            Assert.Null(servicio.ObtenerListaRolService(id));
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_rol where id = @p0", id));
        }

        [Fact]
        public void RolMovilServiceInsertaObtieneActualizaYBorra()
        {
            var servicio = new RolMovilService();
            string nombre = Db.Unique(), nuevo = Db.Unique();
            Assert.True(servicio.InsertarRolMovilService(new RolMovilModel { Nombre = nombre }));
            int id = Convert.ToInt32(Db.Scalar("select id from tbl_vtn_rolmovil where nombre = @p0", nombre));
            Assert.Equal(nombre, servicio.ObtenerListaRolMovilService().Single(r => r.Id == id).Nombre);
            Assert.True(servicio.UpdateRolMovilService(new RolMovilModel { Id = id, Nombre = nuevo }));
            Assert.Equal(nuevo, servicio.ObtenerListaRolMovilService(id).Nombre);
            Assert.Equal(nuevo, Db.Scalar("select nombre from tbl_vtn_rolmovil where id = @p0", id));
            Assert.True(servicio.DeleteRolMovilService(new RolMovilModel { Id = id }));
            Assert.Null(servicio.ObtenerListaRolMovilService(id));
        }

        [Fact]
        public void UsuarioWebServiceInsertaConRolYEstructuraObtieneYActualiza()
        {
            var servicio = new UsuarioWebService();
            string usuario = "W" + Db.Unique(), org = Db.Unique(), ofi = Db.Unique(), ofi2 = Db.Unique(), gru = Db.Unique(), zon = Db.Unique(), zon2 = Db.Unique();
            Db.Scalar("insert into tbl_vtn_organizacionventas values (@p0, 'Org')", org);
            Db.Scalar("insert into tbl_vtn_oficinaventas values (@p0, 'Ofi A'), (@p1, 'Ofi B')", ofi, ofi2);
            Db.Scalar("insert into tbl_vtn_grupovendedor values (@p0, 'Grupo')", gru);
            Db.Scalar("insert into tbl_vtn_zonaventas values (@p0, 'Zona A'), (@p1, 'Zona B')", zon, zon2);
            string rolA = Db.Unique(), rolB = Db.Unique();
            new RolService().InsertarRolService(new RolModel { Nombre = rolA });
            new RolService().InsertarRolService(new RolModel { Nombre = rolB });

            Assert.True(servicio.InsertUsuarioWebService(new UsuarioWebModel
            {
                Usuario = usuario, Habilitado = true, ResponsablePago = "RP1", UsuarioAccion = "admin", Rol = IdRol(rolA),
                OrganizacionVentasString = new[] { org }, OficinaVentasString = new[] { ofi, ofi2, Db.Unique() },
                GrupoVendedorString = new[] { gru }, ZonaVentasString = new[] { zon },
            }));
            // The insert does not return the new id, so it is read back by the unique user name.
            int id = Convert.ToInt32(Db.Scalar("select id from tbl_vtn_usuarioweb where usuario = @p0", usuario));
            Assert.Equal(IdRol(rolA).ToString(), Enlaces("select idrole from tbl_vtn_usuariowebrol where idusuario = @p0", id));
            // The third office id has no row and is expected to be dropped, leaving only the two
            // real offices linked, listed in text order.
            Assert.Equal(string.Join(",", new[] { ofi, ofi2 }.OrderBy(x => x, StringComparer.Ordinal)), Enlaces("select idoficinaventas from tbl_vtn_usuarioweboficinaventas where id = @p0", id));

            var leido = servicio.ObtenerListaUsuarioWebService(id);
            Assert.Equal(new object[] { usuario, true, "RP1", IdRol(rolA), org, gru, zon }, new object[] { leido.Usuario, leido.Habilitado, leido.ResponsablePago, leido.Rol, leido.OrganizacionVentas.Single().IdOrganizacionVentas, leido.GrupoVendedor.Single().IdGrupoVendedor, leido.ZonaVentas.Single().IdZonaVenta });
            Assert.Equal(2, leido.OficinaVentas.Count);

            // The empty organisation array is expected to clear that link, while offices and zones
            // are replaced by the single new entries.
            var cambio = new UsuarioWebModel
            {
                Id = id, Usuario = usuario, Habilitado = false, ResponsablePago = "RP2", Rol = IdRol(rolB),
                OrganizacionVentasString = new string[0], OficinaVentasString = new[] { ofi2 },
                GrupoVendedorString = new[] { gru }, ZonaVentasString = new[] { zon2 },
            };
            Assert.True(servicio.UpdateUsuarioWebService(cambio));
            leido = servicio.ObtenerListaUsuarioWebService(id);
            Assert.Equal(new object[] { false, "RP2", IdRol(rolB), 0, ofi2, zon2 }, new object[] { leido.Habilitado, leido.ResponsablePago, leido.Rol, leido.OrganizacionVentas.Count, leido.OficinaVentas.Single().IdOficinaVentas, leido.ZonaVentas.Single().IdZonaVenta });
            // The same role again replaces the link instead of adding a second one.
            Assert.True(servicio.UpdateUsuarioWebService(cambio));
            Assert.Equal(IdRol(rolB).ToString(), Enlaces("select idrole from tbl_vtn_usuariowebrol where idusuario = @p0", id));
            // The organisation part is last and empty, so the joined text ends in "|" right after
            // the zone.
            Assert.Equal(ofi2 + "|" + zon2 + "|", Enlaces("select idoficinaventas from tbl_vtn_usuarioweboficinaventas where id = @p0", id) + "|" + Enlaces("select idzonaventa from tbl_vtn_usuariowebzonaventas where id = @p0", id) + "|" + Enlaces("select idorganizacionventas from tbl_vtn_usuarioweborganizacionventas where id = @p0", id));

            // Looking up by user name returns the same id and the role set by the update.
            var usr = servicio.UsuarioWebuser(usuario);
            Assert.Equal(new[] { id, IdRol(rolB) }, new[] { usr.Id, usr.Rol });
        }

        [Fact]
        public void VersionServiceLeeLaVersionGuardada()
        {
            // A version already in the table is what the service is expected to return. Only when
            // the table is empty does the inserted one come back.
            string antes = (string)Db.Scalar("select version from tbl_vtn_versionmovil limit 1"), version = "9." + Db.Unique(4);
            Db.Scalar("insert into tbl_vtn_versionmovil values (@p0)", version);
            try
            {
                Assert.Equal(antes ?? version, new VersionService().ObtenerVersionService());
            }
            finally
            {
                // Runs in finally so the inserted version is removed even when the assertion
                // fails, leaving the table as it was found.
                Db.Scalar("delete from tbl_vtn_versionmovil where version = @p0", version);
            }
            // An empty table gives the data class's empty string, not null.
            Assert.Equal(antes ?? "", new VersionService().ObtenerVersionService());
        }

        [Fact]
        public void UsuarioWebServiceFiltraYPagina()
        {
            var servicio = new UsuarioWebService();
            // User a has no structure and role rol. User b has one office, group and zone and the
            // role otro.
            string p = "F" + Db.Unique(8), ofi = Db.Unique(), gru = Db.Unique(), zon = Db.Unique(), rol = Db.Unique(), otro = Db.Unique();
            Db.Scalar("insert into tbl_vtn_oficinaventas values (@p0, 'Ofi')", ofi);
            Db.Scalar("insert into tbl_vtn_grupovendedor values (@p0, 'Grupo')", gru);
            Db.Scalar("insert into tbl_vtn_zonaventas values (@p0, 'Zona')", zon);
            new RolService().InsertarRolService(new RolModel { Nombre = rol });
            new RolService().InsertarRolService(new RolModel { Nombre = otro });
            var vacio = new string[0];
            Assert.True(servicio.InsertUsuarioWebService(new UsuarioWebModel { Usuario = p + "a", ResponsablePago = "X1", Rol = IdRol(rol), OficinaVentasString = vacio, GrupoVendedorString = vacio, ZonaVentasString = vacio, OrganizacionVentasString = vacio }));
            Assert.True(servicio.InsertUsuarioWebService(new UsuarioWebModel { Usuario = p + "b", ResponsablePago = "Y1", Rol = IdRol(otro), OficinaVentasString = new[] { ofi }, GrupoVendedorString = new[] { gru }, ZonaVentasString = new[] { zon }, OrganizacionVentasString = vacio }));

            // Defaults to the lower-cased prefix, page 1 and 10 rows, and returns "count:suffixes"
            // joined by commas. NumeroPaginas again holds the row count.
            Func<FiltroUsuarioModel, string> usuarios = f => { f.Usuario = f.Usuario ?? p.ToLower(); f.PaginaActual = f.PaginaActual == 0 ? 1 : f.PaginaActual; f.RegistrosPagina = f.RegistrosPagina == 0 ? 10 : f.RegistrosPagina; var r = servicio.ObtenerListaUsuarioWebService(f); return r.NumeroPaginas + ":" + string.Join(",", r.UsuariosWeb.Select(u => u.Usuario.Substring(p.Length))); };
            Assert.Equal("2:b,a", usuarios(new FiltroUsuarioModel()));
            // With one row per page, page 2 holds a, the older user, and the total stays 2.
            Assert.Equal("2:a", usuarios(new FiltroUsuarioModel { PaginaActual = 2, RegistrosPagina = 1 }));
            Assert.Equal("0:", usuarios(new FiltroUsuarioModel { Usuario = p + "c" }));
            Assert.Equal("1:a", usuarios(new FiltroUsuarioModel { ResponsablePago = "X" }));
            // "X" matches X1 but "x" matches nothing, so ResponsablePago is matched with case,
            // unlike the user name.
            Assert.Equal("0:", usuarios(new FiltroUsuarioModel { ResponsablePago = "x" }));
            Assert.Equal("1:b", usuarios(new FiltroUsuarioModel { IdOficinaVenta = ofi }));
            Assert.Equal("1:b", usuarios(new FiltroUsuarioModel { IdGrupoVendedor = gru }));
            Assert.Equal("1:b", usuarios(new FiltroUsuarioModel { IdZonaVenta = zon }));
            Assert.Equal("1:a", usuarios(new FiltroUsuarioModel { IdRol = IdRol(rol) }));
            // List entries carry their structure links and roles, not just the user row.
            var b = servicio.ObtenerListaUsuarioWebService(new FiltroUsuarioModel { Usuario = p + "b", PaginaActual = 1, RegistrosPagina = 10 }).UsuariosWeb.Single();
            Assert.Equal(new[] { ofi, gru, zon }, new[] { b.OficinaVentas.Single().IdOficinaVentas, b.GrupoVendedor.Single().IdGrupoVendedor, b.ZonaVentas.Single().IdZonaVenta });
            Assert.Equal(rol, servicio.ObtenerListaUsuarioWebService(new FiltroUsuarioModel { Usuario = p + "a", PaginaActual = 1, RegistrosPagina = 10 }).UsuariosWeb.Single().Roles.Single().Nombre);
        }

        [Fact]
        public void UsuarioWebServiceSinDatosOIdDesconocidoDaFalseONullYQuedaEnElLog()
        {
            var servicio = new UsuarioWebService();
            // Null models make both writes return false without logging.
            Assert.False(servicio.InsertUsuarioWebService(null) || servicio.UpdateUsuarioWebService(null));
            // Null, empty and unknown user names all give null. The ?? chain passes only if every
            // call is null.
            Assert.Null(servicio.UsuarioWebuser(null) ?? servicio.UsuarioWebuser("") ?? servicio.UsuarioWebuser(Db.Unique()));

            var errores = new (string patron, Func<bool> falla)[]
            {
                ("Proyecto: SyraTra - Clase: UsuarioWebService - Método: InsertUsuarioWebService - Error: %", () => servicio.InsertUsuarioWebService(new UsuarioWebModel { Usuario = Db.Unique() })),
                ("Proyecto: MeldeVio - Clase: UsuarioWeb - Método: UpdateUsuarioWeb - Error: %", () => servicio.UpdateUsuarioWebService(new UsuarioWebModel { Id = -5, Usuario = "x", OficinaVentasString = new string[0], GrupoVendedorString = new string[0], ZonaVentasString = new string[0], OrganizacionVentasString = new string[0] })),
                ("Proyecto: SyraTra - Clase: UsuarioWebService - Método: ObtenerListaUsuarioWebService - Error: %", () => servicio.ObtenerListaUsuarioWebService(null) != null),
                ("No se encuentran registro en la tabla usuarioweb", () => servicio.ObtenerListaUsuarioWebService(-5) != null),
            };
            foreach (var e in errores)
            {
                long antes = Db.Count(Log, e.patron);
                Assert.False(e.falla());
                Assert.Equal(antes + 1, Db.Count(Log, e.patron));
            }
        }

        [Fact]
        public void RolesSinDatosOIdDesconocidoDanFalseONullYQuedanEnElLog()
        {
            Assert.False(new RolService().InsertarRolService(null) || new RolService().UpdateRolService(null) || new RolService().DeleteRolService(null));
            Assert.False(new RolMovilService().InsertarRolMovilService(null) || new RolMovilService().UpdateRolMovilService(null) || new RolMovilService().DeleteRolMovilService(null));
            // Ids 0 and -1 give null for both role services.
            Assert.Null(new RolService().ObtenerListaRolService(0) ?? new RolService().ObtenerListaRolService(-1));
            Assert.Null(new RolMovilService().ObtenerListaRolMovilService(0) ?? new RolMovilService().ObtenerListaRolMovilService(-1));

            // The expected not-found message is the same "Rol Movil" text for both role services,
            // so each lookup adds one row to the same count.
            int id = int.MaxValue - 7;
            var errores = new (string patron, Func<bool> falla)[]
            {
                ("No se encuentran registro en la tabla Rol Movil para el id: " + id, () => new RolService().ObtenerListaRolService(id) != null),
                ("Proyecto: MeldeVio - Clase: Rol - Método: UpdateRol - Error: %", () => new RolService().UpdateRolService(new RolModel { Id = id, Nombre = "x" })),
                ("Proyecto: MeldeVio - Clase: Rol - Método: DeleteRol - Error: %", () => new RolService().DeleteRolService(new RolModel { Id = id })),
                ("No se encuentran registro en la tabla Rol Movil para el id: " + id, () => new RolMovilService().ObtenerListaRolMovilService(id) != null),
                ("Proyecto: MeldeVio - Clase: RolMovil - Método: UpdateRolMovil - Error: %", () => new RolMovilService().UpdateRolMovilService(new RolMovilModel { Id = id, Nombre = "x" })),
                ("Proyecto: MeldeVio - Clase: RolMovil - Método: DeleteRolMovil - Error: %", () => new RolMovilService().DeleteRolMovilService(new RolMovilModel { Id = id })),
            };
            foreach (var e in errores)
            {
                long antes = Db.Count(Log, e.patron);
                Assert.False(e.falla());
                Assert.Equal(antes + 1, Db.Count(Log, e.patron));
            }
        }
    }
}
