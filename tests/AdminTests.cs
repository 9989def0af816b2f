/*
 * Calls the business-layer services the admin site uses (ClienteNuevoService,
 * ClienteProspectoService, ActualizacionDatosService, DevolucionService and MensajeService)
 * directly, and checks what they write through SQL. The services report failure by returning false
 * or null rather than throwing. Each failure adds a row to tbl_vtn_ralrovex whose message names
 * the project, class and method that caught it. The tests match those messages with LIKE patterns
 * to tell where a call failed. Every test makes its own keys with Db.Unique, so its checks can
 * filter down to its own rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyraTra.BLL;
using SyraTra.Model;
using SyraTra.Model.Filtros;
using Xunit;

namespace Tests
{
    /// <summary>B5: the admin site's calls of the services the API also uses, made on the services directly.</summary>
    public class AdminTests
    {
        private const string Log = "select count(*) from tbl_vtn_ralrovex where mensajeerror like @p0";

        /// <summary>Runs each call, which must give false, and checks that it left one entry of its pattern in the log.</summary>
        private static void FallanYQuedanEnElLog(params (string patron, Func<bool> falla)[] errores)
        {
            // Counts are taken per entry just before its call, so two entries may share a pattern,
            // as the prospect not-found checks do, and each still needs its own new row.
            foreach (var e in errores)
            {
                long antes = Db.Count(Log, e.patron);
                Assert.False(e.falla());
                Assert.Equal(antes + 1, Db.Count(Log, e.patron));
            }
        }

        /// <summary>
        /// The mobile start time is always five minutes before creation, which the read-back checks
        /// rely on; responsable and oficina vary only for the filter tests.
        /// </summary>
        private static ClienteNuevoModel Nuevo(string documento, string nombre, string creacion, string responsable = "RP1", string oficina = "BOG")
        {
            return new ClienteNuevoModel
            {
                IdTipoDocumento = "CC", Documento = documento, Nombre = nombre, Establecimiento = "Tienda", Direccion = "Cl 10", Ciudad = "11001", Telefono = "300",
                Secuencia = "7", FechaCreacion = DateTime.Parse(creacion), FechaInicioMovil = DateTime.Parse(creacion).AddMinutes(-5), FechaRecepcionMovil = DateTime.Parse(creacion), TipoCliente = "Nuevo", IdUsuarioMovil = "800123", ResponsablePago = responsable,
                IdOficinaVentas = oficina, IdCanalDistribucion = "10", IdGrupoVentas = "G1", IdOrganizacionVentas = "1000", Habilitado = true,
                NovedadesClienteNuevo = new List<NovedadNuevoModel>(), VentasClienteNuevo = new List<VentaNuevoModel>()
            };
        }

        /// <summary>
        /// Both date bounds are the minimum DateTime as text, which the filter tests show sets no
        /// date limit. Empty id lists add no condition, while a null list makes the query fail.
        /// </summary>
        private static FiltroClienteModel Filtro(string documento)
        {
            return new FiltroClienteModel
            {
                Documento = documento, FechaInicio = new DateTime().ToString(), FechaFin = "01/01/0001 00:00:00", PaginaActual = 1, RegistrosPagina = 10,
                IdOficinaVenta = new List<string>(), IdCanalDistribucion = new List<string>(), IdGrupoVendedor = new List<string>(), IdOrganizacionVenta = new List<string>()
            };
        }

        /// <summary>The errors the admin site's forms get for a model, as the DataAnnotations validator gives them.</summary>
        private static string Errores(object modelo)
        {
            var errores = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
            // Passing true validates every attribute, not only Required ones, so format rules such
            // as the phone pattern are checked too.
            System.ComponentModel.DataAnnotations.Validator.TryValidateObject(modelo, new System.ComponentModel.DataAnnotations.ValidationContext(modelo), errores, true);
            // An empty string means the model passed.
            return string.Join("; ", errores.Select(e => e.ErrorMessage));
        }

        [Fact]
        public void LosFormulariosAceptanDatosComunesYRechazanLosQueNoCumplen()
        {
            // A complete set of ordinary values for each admin form model must give no error at
            // all.
            var nuevo = Nuevo("79111222", "Ana María", "2026-12-14 09:00");
            nuevo.Id = 12;
            nuevo.Establecimiento = "Tienda Uno";
            nuevo.Direccion = "Cl 10 # 5-20";
            nuevo.Telefono = "3001234567";
            nuevo.Latitud = "4.61";
            nuevo.Longitud = "-74.08";
            nuevo.Observacion = "Abre a las 7";
            var prospecto = new ClienteProspectoModel
            {
                IdContactoProspecto = "PR12", NombreCliente = "Kiosco Uno", DireccionCliente = "Cl 10 # 5", Ciudad = "Bogota", Telefono1 = "6012345", TelefonoMovil = "3001234567",
                FechaContacto = "20261214", HoraContacto = "0930", Observaciones = "Volver el lunes", ZonaVenta = "Z7", IdGrupoVendedor = "G1", IdOficinaVentas = "BOG",
                DeOficinaVentas = "Oficina Bogota", DeGrupoVendedor = "Grupo Uno", idUsuarioMovil = "79111222", latitud = "4.61", longitud = "-74.08"
            };
            var web = new UsuarioWebModel { Id = 12, Usuario = "lmora", ResponsablePago = "RP10", UsuarioAccion = "admin1", Rol = 1 };
            Assert.Equal("", Errores(nuevo) + Errores(prospecto) + Errores(web) + Errores(new NovedadNoGestionModel { IdNovedadNoGestion = "A07", NovedadNoGestion = "Cerrado por obra" })
                             + Errores(new ExisteUsuarioModel { Usuario = "lmora", Password = Db.Clave, IMEI = "356789012345678" }));

            // A dash in the phone is enough to break the phone rule, and it is the only error.
            nuevo.Telefono = "300-123";
            Assert.Equal("Ingrese un Telefono valido", Errores(nuevo));
        }

        [Fact]
        public void ClienteNuevoServiceListaObtieneActualizaYBorra()
        {
            var servicio = new ClienteNuevoService();
            string d = Db.Unique();
            // Two customers whose documents are built from d, so the filter below finds exactly
            // them.
            Assert.True(servicio.InsertarClienteNuevoService(new List<ClienteNuevoModel> { Nuevo(d + "1", "Ana", "2026-12-14 09:00"), Nuevo(d + "2", "Eva", "2026-12-14 10:00") }));

            var lista = servicio.ObtenerListaClienteNuevoService(Filtro(d));
            // NumeroPaginas holds the number of matching rows, here 2, not a page count.
            Assert.Equal("2:Ana,Eva", lista.NumeroPaginas + ":" + string.Join(",", lista.ClientesNuevos.Select(c => c.Nombre)));
            // The int overload reads one customer back by its Id.
            var ana = servicio.ObtenerListaClienteNuevoService((int)lista.ClientesNuevos[0].Id);
            Assert.Equal(new object[] { d + "1", "RP1", "BOG", new DateTime(2026, 12, 14, 9, 0, 0) }, new object[] { ana.Documento, ana.ResponsablePago, ana.IdOficinaVentas, ana.FechaCreacion });
            // FechaInicioMovil comes back from the single read and in the list rows alike.
            Assert.Equal(new DateTime?[] { ana.FechaCreacion.AddMinutes(-5), ana.FechaCreacion.AddMinutes(-5) }, new[] { ana.FechaInicioMovil, lista.ClientesNuevos[0].FechaInicioMovil });

            ana.Nombre = "Ana Ruiz";
            ana.Habilitado = false;
            ana.Observacion = "Cerrado";
            Assert.True(servicio.UpdateClienteNuevoService(ana));
            Assert.Equal("Ana Ruiz", servicio.ObtenerListaClienteNuevoService((int)ana.Id).Nombre);
            // Name, observacion and habilitado are written; habilitado false is stored as f.
            Assert.Equal("Ana Ruiz|Cerrado|f|Tienda", Db.Scalar("select concat_ws('|', nombre, observacion, habilitado, establecimiento) from tbl_vtn_clientenuevo where id = @p0", ana.Id));

            // Delete needs only the Id.
            Assert.True(servicio.DeleteClienteNuevoService(new ClienteNuevoModel { Id = ana.Id }));
            Assert.Null(servicio.ObtenerListaClienteNuevoService((int)ana.Id));
            // Only the other customer of the pair is left.
            Assert.Equal("Eva", Db.Scalar("select string_agg(nombre, ',') from tbl_vtn_clientenuevo where documento like @p0", d + "%"));
        }

        [Fact]
        public void ClienteNuevoServiceFiltraYPagina()
        {
            var servicio = new ClienteNuevoService();
            string d = Db.Unique();
            var a = Nuevo(d + "a", "A", "2026-01-10", "RPX", "BOG");
            var b = Nuevo(d + "b", "B", "2026-02-10", "RPY", "MED");
            var c = Nuevo(d + "c", "C", "2026-03-10 08:00", "rpx", "MED");
            c.IdCanalDistribucion = "20";
            c.IdGrupoVentas = "G2";
            c.IdOrganizacionVentas = "2000";
            // Inserted out of order; the lists below still show A,B,C, so their order is not the
            // order of insertion.
            Assert.True(servicio.InsertarClienteNuevoService(new List<ClienteNuevoModel> { c, a, b }));

            // Runs the service with the base filter plus one change, and renders the result as
            // count:names, or as null when the service fails.
            Func<Action<FiltroClienteModel>, string> lista = cambio =>
            {
                var f = Filtro(d);
                cambio(f);
                var r = servicio.ObtenerListaClienteNuevoService(f);
                return r == null ? "null" : r.NumeroPaginas + ":" + string.Join(",", r.ClientesNuevos.Select(x => x.Nombre));
            };
            Assert.Equal("3:A,B,C", lista(f => { }));
            // Page 2 with a page size of 1 holds the second row, while the count stays at all 3
            // matches.
            Assert.Equal("3:B", lista(f => { f.PaginaActual = 2; f.RegistrosPagina = 1; }));
            Assert.Equal("1:C", lista(f => f.Documento = d + "c"));
            // The upper-cased text finds nothing, so document matching is case-sensitive.
            Assert.Equal("0:", lista(f => f.Documento = d.ToUpper() + "C"));
            // ResponsablePago is matched case-sensitively too: the rpx on C does not match RPX.
            Assert.Equal("1:A", lista(f => f.ResponsablePago = "RPX"));
            // The start bound is inclusive: B, created at the very start of that day, is kept.
            Assert.Equal("2:B,C", lista(f => f.FechaInicio = "2026-02-10"));
            // The end bound is inclusive to the second.
            Assert.Equal("2:A,B", lista(f => f.FechaFin = "10/03/2026 07:59:59"));
            // FechaFin is read day first, so this end falls on C's creation second and takes it
            // in.
            Assert.Equal("3:A,B,C", lista(f => f.FechaFin = "10/03/2026 08:00:00"));
            // Each id list restricts the rows to its values.
            Assert.Equal("2:B,C", lista(f => f.IdOficinaVenta.Add("MED")));
            // Lists combine with AND: MED offices leave B and C, and canal 10 then removes C.
            Assert.Equal("1:B", lista(f => { f.IdOficinaVenta.Add("MED"); f.IdCanalDistribucion.Add("10"); }));
            Assert.Equal("1:C", lista(f => f.IdGrupoVendedor.Add("G2")));
            // Values within one list combine with OR; 3000 matches no row here.
            Assert.Equal("2:A,B", lista(f => { f.IdOrganizacionVenta.Add("1000"); f.IdOrganizacionVenta.Add("3000"); }));

            // All four failures below are caught in the service and logged under this one pattern.
            const string patron = "Proyecto: SyraTra - Clase: ClienteNuevoService - Método: ObtenerListaClienteNuevoService - Error: %";
            long antes = Db.Count(Log, patron);
            // A year-first FechaFin fails, though FechaInicio accepted that form above.
            Assert.Equal("null", lista(f => f.FechaFin = "2026-03-10"));
            Assert.Equal("null", lista(f => f.FechaInicio = null));
            Assert.Equal("null", lista(f => f.IdCanalDistribucion = null));
            // A null filter fails the same way, giving the fourth entry.
            Assert.Null(servicio.ObtenerListaClienteNuevoService(null));
            Assert.Equal(antes + 4, Db.Count(Log, patron));
        }

        [Fact]
        public void ClienteNuevoServiceSinDatosOIdDesconocidoDaFalseONullYQuedaEnElLog()
        {
            var servicio = new ClienteNuevoService();
            // All three calls must return false for null input; these are not checked against the
            // log.
            Assert.False(servicio.UpdateClienteNuevoService(null) || servicio.DeleteClienteNuevoService(null) || servicio.InsertarClienteNuevoService(null));
            // An Id no customer row has, which the not-found message then names.
            int id = int.MaxValue - 11;
            string d = Db.Unique();
            var conNul = Nuevo(d + "2", "Eva", "2026-12-14");
            // PostgreSQL text cannot hold a NUL character, so inserting this name fails in the
            // database.
            conNul.Nombre = "E\0va";
            // Lookup misses leave a not-found message naming the id; the other failures, including
            // the update of a customer never inserted, leave messages under the MeldeVio project
            // name.
            FallanYQuedanEnElLog(
                ("No se encuentran registro en la tabla cliente nuevo para el id: " + id, () => servicio.ObtenerListaClienteNuevoService(id) != null),
                ("Proyecto: MeldeVio - Clase: ClienteNuevo - Método: UpdateClienteNuevo - Error: %", () => servicio.UpdateClienteNuevoService(Nuevo(d, "Ana", "2026-12-14"))),
                ("Proyecto: MeldeVio - Clase: ClienteNuevo - Método: DeleteClienteNuevo - Error: %", () => servicio.DeleteClienteNuevoService(new ClienteNuevoModel { Id = id })),
                ("Proyecto: MeldeVio - Clase: ClienteNuevo - Método: InsertClienteNuevo - Error: %", () => servicio.InsertarClienteNuevoService(new List<ClienteNuevoModel> { Nuevo(d + "1", "Ana", "2026-12-14"), conNul })));
            // The failing second customer takes the first one back with it.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_clientenuevo where documento like @p0", d + "%"));
        }

        /// <summary>
        /// Builds a prospect whose id, name and visit comment vary; the rest are fixed values.
        /// </summary>
        private static ClienteProspectoModel Prospecto(string id, string nombre, string comentario)
        {
            return new ClienteProspectoModel
            {
                IdContactoProspecto = id, NombreCliente = nombre, DireccionCliente = "Cl 1", Ciudad = "Bogota", Telefono1 = "601", TelefonoMovil = "300", FechaContacto = "20261214",
                HoraContacto = "09", Observaciones = "llamar", ZonaVenta = "Z1", IdGrupoVendedor = "G1", IdOficinaVentas = "BOG", comentarioVisita = comentario,
                latitud = "4.6", longitud = "-74.1", idUsuarioMovil = "800123", fechaFinMovil = "2026-12-14"
            };
        }

        [Fact]
        public void ClienteProspectoServiceInsertaPaginaActualizaYBorra()
        {
            var servicio = new ClienteProspectoService();
            string id = Db.Unique();
            Assert.True(servicio.InsertarClienteProspectoService(Prospecto(id, "Ana", "Volver")));
            var leido = servicio.ObtenerListaClienteProspectoService(id);
            Assert.Equal(new[] { "Ana", "Bogota", "Volver", "800123" }, new[] { leido.NombreCliente, leido.Ciudad, leido.comentarioVisita, leido.idUsuarioMovil });
            // The text end date is stored as a timestamp, so it comes back with a midnight time.
            Assert.Equal("Ana|Volver|2026-12-14 00:00:00", Db.Scalar("select concat_ws('|', nombrecliente, comentariovisita, fechafinmovil) from tbl_vtn_clienteprospecto where idcontactoprospecto = @p0", id));

            // A page holds the rows at its place in the order of IdContactoProspecto; NumeroPaginas is the total count.
            var ids = ((string)Db.Scalar("select string_agg(idcontactoprospecto, ',') from tbl_vtn_clienteprospecto")).Split(',').OrderBy(x => x).ToList();
            // Page number for a page size of 3: at index 7 the prospect is on page 3, which holds
            // indexes 6 to 8.
            int lugar = ids.IndexOf(id);
            var pagina = servicio.ObtenerListaClienteProspectoService(lugar / 3 + 1, 3);
            Assert.Equal(ids.Count, pagina.NumeroPaginas);
            Assert.Equal(ids.Skip(lugar / 3 * 3).Take(3), pagina.ClientesProspecto.Select(p => p.IdContactoProspecto));
            // A page size of 0 gives an empty page rather than a failure.
            Assert.Empty(servicio.ObtenerListaClienteProspectoService(1, 0).ClientesProspecto);

            // The update writes the admin's fields and keeps the visit the phone reported.
            Assert.True(servicio.UpdateClienteProspectoService(Prospecto(id, "Ana Ruiz", "Otro")));
            leido = servicio.ObtenerListaClienteProspectoService(id);
            Assert.Equal("Ana Ruiz Volver", leido.NombreCliente + " " + leido.comentarioVisita);

            Assert.True(servicio.DeleteClienteProspectoService(leido));
            Assert.Null(servicio.ObtenerListaClienteProspectoService(id));
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_clienteprospecto where idcontactoprospecto = @p0", id));
        }

        [Fact]
        public void ClienteProspectoServiceSinDatosOIdDesconocidoDaFalseONullYQuedaEnElLog()
        {
            var servicio = new ClienteProspectoService();
            Assert.False(servicio.InsertarClienteProspectoService(null) || servicio.UpdateClienteProspectoService(null) || servicio.DeleteClienteProspectoService(null));
            string id = Db.Unique(), otro = Db.Unique();
            // This row turns the first failing insert below into a duplicate id.
            Assert.True(servicio.InsertarClienteProspectoService(Prospecto(id, "Ana", "Volver")));
            // The duplicate insert fails in the database. Unknown ids fail read and update with a
            // not-found entry, and fail delete under MeldeVio. A fechaFinMovil with no valid month
            // fails in the service itself.
            FallanYQuedanEnElLog(
                ("Proyecto: MeldeVio - Clase: ClienteProspecto - Método: InsertClienteProspecto - Error: %", () => servicio.InsertarClienteProspectoService(Prospecto(id, "Eva", "Otra"))),
                ("No se encuentran registro en la tabla cliente prospecto para el id: " + otro, () => servicio.ObtenerListaClienteProspectoService(otro) != null),
                ("No se encuentran registro en la tabla cliente prospecto para el id: " + otro, () => servicio.UpdateClienteProspectoService(Prospecto(otro, "Eva", "Otra"))),
                ("Proyecto: MeldeVio - Clase: ClienteProspecto - Método: DeleteClienteProspecto - Error: %", () => servicio.DeleteClienteProspectoService(Prospecto(otro, "Eva", "Otra"))),
                ("Proyecto: SyraTra - Clase: ClienteProspectoService - Método: InsertarClienteProspectoService - Error: %", () => servicio.InsertarClienteProspectoService(new ClienteProspectoModel { IdContactoProspecto = otro, fechaFinMovil = "14/14/2026" })));
            // Only the first prospect exists: the duplicate left the original name and nothing was
            // stored for the other id.
            Assert.Equal("Ana", Db.Scalar("select string_agg(nombrecliente, ',') from tbl_vtn_clienteprospecto where idcontactoprospecto in (@p0, @p1)", id, otro));
        }

        /// <summary>
        /// One catalog row per table, ids returned as galtatro, competencia, publicacion.
        /// </summary>
        private static string[] Materiales()
        {
            string g = Db.Unique(), c = Db.Unique(), p = Db.Unique();
            Db.Scalar("insert into tbl_vtn_materialpopgaltatro values (@p0, 'Afiche')", g);
            Db.Scalar("insert into tbl_vtn_materialpopcompetencia values (@p0, 'Cenefa')", c);
            Db.Scalar("insert into tbl_vtn_publicacion values (@p0, 'Diario')", p);
            return new[] { g, c, p };
        }

        /// <summary>
        /// Each update links the three given ids plus a competencia id with no catalog row, which
        /// the stored links show dropped. Email is set so the tests can see that updates leave it
        /// alone.
        /// </summary>
        private static ActualizacionDatosModel Actualizacion(string cliente, string ruta, string[] m)
        {
            return new ActualizacionDatosModel
            {
                IdCliente = cliente, Ruta = ruta, Propietario = "Luis", Email = "a@b.co", IdUsuarioMovil = "800123", FechaFinMovil = new DateTime(2026, 12, 14, 8, 5, 0),
                ListMaterialPopGaltatro = new List<string> { m[0] }, ListMaterialPopCompetencia = new List<string> { m[1], "no-existe" }, ListPublicacion = new List<string> { m[2] }
            };
        }

        /// <summary>
        /// One text per customer: the row's fields followed by each link table's ids, so fields and
        /// links are compared in one assert.
        /// </summary>
        private const string Datos = "select concat_ws('|', ruta, propietario, email, fechafinmovil, recibidomovil, enviadoservidor, " +
            "(select string_agg(idmaterialpopgaltatro, ',') from tbl_vtn_actualizaciondatosmaterialpopgaltatro where id = a.id), " +
            "(select string_agg(idmaterialpopcompetencia, ',') from tbl_vtn_actualizaciondatosmaterialpopcompetencia where id = a.id), " +
            "(select string_agg(idpublicacion, ',') from tbl_vtn_actualizaciondatospublicacion where id = a.id)) from tbl_vtn_actualizaciondatos a where idcliente = @p0";

        [Fact]
        public void ActualizacionDatosServiceActualizaLosDatosYReemplazaSusVinculos()
        {
            var servicio = new ActualizacionDatosService();
            string[] m1 = Materiales(), m2 = Materiales(), m3 = Materiales();
            string c1 = Db.Unique(), c2 = Db.Unique();
            // c2 starts with links from m3, so replacing them with m2 is visible.
            Assert.True(servicio.InsertarActualizacionDatosService(new List<ActualizacionDatosModel> { Actualizacion(c1, "RU1", m1), Actualizacion(c2, "RU2", m3) }));

            var cambio = Actualizacion(c1, "RU9", m2);
            cambio.Email = "otro@b.co";
            cambio.Propietario = "Eva";
            // Both customers are updated in one call with the m2 ids.
            Assert.True(servicio.UpdateActualizacionDatosService(new List<ActualizacionDatosModel> { cambio, Actualizacion(c2, "RU8", m2) }));

            // Only the fields the phone reports are written; the e-mail stays.
            Assert.Equal($"RU9|Eva|a@b.co|2026-12-14 08:05:00|t|t|{m2[0]}|{m2[1]}|{m2[2]}", Db.Scalar(Datos, c1));
            // The owner stays as the helper set it, the email stays, and the m3 links are gone.
            Assert.Equal($"RU8|Luis|a@b.co|2026-12-14 08:05:00|t|t|{m2[0]}|{m2[1]}|{m2[2]}", Db.Scalar(Datos, c2));
        }

        [Fact]
        public void ActualizacionDatosServiceConUnClienteSinDatosOSinListasNoActualizaNada()
        {
            var servicio = new ActualizacionDatosService();
            string[] m = Materiales();
            string c1 = Db.Unique(), desconocido = Db.Unique();
            Assert.True(servicio.InsertarActualizacionDatosService(new List<ActualizacionDatosModel> { Actualizacion(c1, "RU1", m) }));
            // A null list fails without a log check.
            Assert.False(servicio.UpdateActualizacionDatosService(null));
            var sinLista = Actualizacion(c1, "RU7", m);
            sinLista.ListPublicacion = null;
            // A batch holding a customer with no row fails under MeldeVio with a null reference,
            // and the known first customer is not updated either. A null link list fails in the
            // service.
            FallanYQuedanEnElLog(
                ("Proyecto: MeldeVio - Clase: ActualizacionDatos - Método: UpdateActualizacionDatos - Error: Object reference%", () => servicio.UpdateActualizacionDatosService(new List<ActualizacionDatosModel> { Actualizacion(c1, "RU9", m), Actualizacion(desconocido, "RU2", m) })),
                ("Proyecto: SyraTra - Clase: ActualizacionDatosService - Método: UpdateActualizacionDatosService - Error: Object reference%", () => servicio.UpdateActualizacionDatosService(new List<ActualizacionDatosModel> { sinLista })));
            // Only RU1: no update stuck, and no row was made for the unknown customer.
            Assert.Equal("RU1", Db.Scalar("select string_agg(ruta, ',') from tbl_vtn_actualizaciondatos where idcliente in (@p0, @p1)", c1, desconocido));
        }

        /// <summary>An order of a new edition whose return window, when given, is set for it.</summary>
        private static long Pedido(string inicio = null, string fin = null)
        {
            // The window row carries the order's edition, channel and organization values.
            string edicion = Db.Unique();
            if (inicio != null)
                Db.Scalar("insert into tbl_vtn_fechasdevolucion values (@p0, '10', '1000', @p1::timestamp, @p2::timestamp)", edicion, inicio, fin);
            // Db.Count reads the id returned by the insert as a long; the order has 10 units
            // delivered and none returned.
            return Db.Count("insert into tbl_vtn_pedido (id, idedicionmedios, idcanaldistribucion, idorganizacionventas, posicionorden, fechapublicacion, fechaentrega, idtipodia, " +
                            "cantidadentregada, cantidaddevuelta, ajustes, valorunitario, idfactura) values (floor(random() * 1e15)::bigint, @p0, '10', '1000', 1, now(), now(), 1, 10, 0, 0, 1800, 0) returning id", edicion);
        }

        private static DevolucionModel Devolucion(long pedido, int cantidad, string imei)
        {
            return new DevolucionModel { IdPedido = pedido, CantidadDevuelta = cantidad, NumeroPlanilla = "PL1", TotalPago = 4500, IdUsuarioMovil = imei, IMEI = imei, RecibidoMovil = true };
        }

        private static string Devueltas(string tabla, params long[] pedidos)
        {
            // One text per return row, ordered by quantity: quantity, form number, total, IMEI,
            // received flag, and whether it was received within the last hour.
            return (string)Db.Scalar($"select string_agg(concat_ws(' ', cantidaddevuelta, numeroplanilla, totalpago, imei, recibidomovil, fecharecibo > now() - interval '1 hour'), ', ' order by cantidaddevuelta) from {tabla} where idpedido = any(@p0)", pedidos);
        }

        [Fact]
        public void DevolucionServiceLlevaCadaDevolucionASuTabla()
        {
            string cedula = Db.NuevoVendedor();
            // A window around now, no window, and a window that has already closed.
            long enPlazo = Pedido(DateTime.Now.AddDays(-1).ToString("s"), DateTime.Now.AddDays(1).ToString("s")), sinPlazo = Pedido(), vencido = Pedido("2026-01-01", "2026-01-08");
            var servicio = new DevolucionService();

            // Returns of one batch are routed one by one: in-period and no-window returns go to
            // the main table, and the closed-window ones go to the out-of-parameter table.
            Assert.True(servicio.InsertarVentaDevolucion(new List<DevolucionModel> { Devolucion(enPlazo, 3, cedula), Devolucion(vencido, 4, cedula), Devolucion(sinPlazo, 5, cedula), Devolucion(vencido, 6, cedula) }));
            Assert.Equal($"3 PL1 4500 {cedula} t t, 5 PL1 4500 {cedula} t t", Devueltas("tbl_vtn_ventadevolucion", enPlazo, sinPlazo, vencido));
            Assert.Equal($"4 PL1 4500 {cedula} t t, 6 PL1 4500 {cedula} t t", Devueltas("tbl_vtn_ventadevolucionfueraparametro", enPlazo, sinPlazo, vencido));

            // An IMEI no seller has sends every return of the batch to the invalid-IMEI table.
            string imei = "0" + Db.Unique(9);
            Assert.True(servicio.InsertarVentaDevolucion(new List<DevolucionModel> { Devolucion(enPlazo, 7, imei), Devolucion(vencido, 8, imei) }));
            Assert.Equal($"7 PL1 4500 {imei} t t, 8 PL1 4500 {imei} t t", Devueltas("tbl_vtn_ventadevolucionimeiinvalido", enPlazo, vencido));
            // The two other tables still hold only the first batch's four returns.
            Assert.Equal(4, Db.Count("select (select count(*) from tbl_vtn_ventadevolucion where idpedido = any(@p0)) + (select count(*) from tbl_vtn_ventadevolucionfueraparametro where idpedido = any(@p0))", new[] { enPlazo, sinPlazo, vencido }));
        }

        [Fact]
        public void DevolucionServiceValidaElPlazoYElImei()
        {
            var servicio = new DevolucionService();
            // A window whose start and end are probed as points just below.
            long pedido = Pedido("2026-01-01", "2026-02-01");
            // Both bounds of the window are left out; an order with no window is in period.
            Assert.Equal("False True False True False", string.Join(" ", new[] { "2026-01-01", "2026-01-15", "2026-02-01" }.Select(f => servicio.insertReturnApp(pedido, DateTime.Parse(f)))
                .Concat(new[] { servicio.insertReturnApp(Pedido(), DateTime.Now), servicio.insertReturnApp(0, DateTime.Now) })));

            // SelectIMEI accepts the value a new seller was registered with.
            string cedula = Db.NuevoVendedor();
            Assert.True(servicio.SelectIMEI(cedula));
            Assert.False(servicio.SelectIMEI(null) || servicio.SelectIMEI("") || servicio.SelectIMEI("0" + Db.Unique(9)));

            // No list, no returns or no IMEI write nothing.
            var sinImei = Devolucion(pedido, 9, null);
            Assert.False(servicio.InsertarVentaDevolucion(null) || servicio.InsertarVentaDevolucion(new List<DevolucionModel>()) || servicio.InsertarVentaDevolucion(new List<DevolucionModel> { sinImei }));
            // The NUL in the form number makes the second insert fail in PostgreSQL.
            var fallida = Devolucion(pedido, 2, cedula);
            fallida.NumeroPlanilla = "P\0L";
            FallanYQuedanEnElLog(("Proyecto: MeldeVio - Clase: Devolucion - Método: InsertVentaDevoucion - Error: %",
                () => servicio.InsertarVentaDevolucion(new List<DevolucionModel> { Devolucion(pedido, 1, cedula), fallida })));
            // Both returns would fall outside the window, yet none is stored, so the first was
            // undone along with the failing second.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_ventadevolucionfueraparametro where idpedido = @p0", pedido));
        }

        [Fact]
        public void MensajeServiceGuardaElMensajeConSusDestinatariosYLoLista()
        {
            // The sender is a web user; the recipients are new sellers.
            string web = "w" + Db.Unique(), a = Db.NuevoVendedor(), b = Db.NuevoVendedor(), texto = "Recoger " + Db.Unique();
            // The new user's id is the sender id the message row should carry.
            int remitente = (int)Db.Scalar("insert into tbl_vtn_usuarioweb (usuario, habilitado, rol) values (@p0, true, 1) returning id", web);
            var servicio = new MensajeService();
            var envio = new DateTime(2026, 12, 14, 9, 30, 0);
            Assert.True(servicio.InsertarMensajeService(new MensajeModel
            {
                NombreWeb = web, mensaje = texto, FechaEnvio = envio,
                listaUsuarioMensaje = new List<UsuarioMensajeModel> { new UsuarioMensajeModel { IdUsuarioMovil = a }, new UsuarioMensajeModel { IdUsuarioMovil = b } }
            }));

            // Finding the row by sender id shows the service turned NombreWeb into that user's id.
            long id = Db.Count("select id from tbl_vtn_mensaje where mensaje = @p0 and idremitente = @p1 and fechaenvio = @p2", texto, remitente, envio);
            // Each recipient gets a row marked unread (f).
            Assert.Equal(string.Join(",", new[] { a, b }.OrderBy(x => x, StringComparer.Ordinal).Select(x => x + " f")), Db.Scalar("select string_agg(concat_ws(' ', iddestinatario, leido), ',' order by iddestinatario) from tbl_vtn_mensajedestinatario where idmensaje = @p0", id));

            var leido = servicio.ObtenerListaMensajeService().Single(m => m.IdMensaje == id);
            Assert.Equal(new object[] { texto, web, envio }, new object[] { leido.mensaje, leido.NombreWeb, leido.FechaEnvio });
            // Recipients are listed with the name their seller row holds.
            Assert.Equal(new[] { a + " Ana Ruiz", b + " Ana Ruiz" }.OrderBy(x => x), leido.listaUsuarioMensaje.Select(u => u.IdUsuarioMovil + " " + u.NombreUsuarioMovil).OrderBy(x => x));
        }

        [Fact]
        public void MensajeServiceSinRemitenteODestinatariosYSusFallas()
        {
            // nadie is a value no seller has.
            string web = "w" + Db.Unique(), a = Db.NuevoVendedor(), texto = Db.Unique(), nadie = "0" + Db.Unique(9);
            Db.Scalar("insert into tbl_vtn_usuarioweb (usuario, habilitado, rol) values (@p0, true, 1)", web);
            var servicio = new MensajeService();
            // Every message text starts with texto, so the final query finds all of this test's
            // messages.
            Func<string, string, List<UsuarioMensajeModel>, MensajeModel> mensaje = (remitente, t, destinatarios) => new MensajeModel { NombreWeb = remitente, mensaje = texto + t, FechaEnvio = DateTime.Now, listaUsuarioMensaje = destinatarios };
            Func<string, UsuarioMensajeModel> para = cedula => new UsuarioMensajeModel { IdUsuarioMovil = cedula };

            Assert.False(servicio.InsertarMensajeService(null));
            // With no recipient list the message is kept, though the answer is false.
            Assert.False(servicio.InsertarMensajeService(mensaje(web, "sin", null)));
            // A sender with no web user fails in the service with a null reference; a NUL in the
            // text fails when the message itself is inserted.
            FallanYQuedanEnElLog(
                ("Proyecto: SyraTra - Clase: MensajeService - Método: InsertarMensajeService - Error: Object reference%", () => servicio.InsertarMensajeService(mensaje(Db.Unique(), "anonimo", new List<UsuarioMensajeModel> { para(a) }))),
                ("Proyecto: MeldeVio - Clase: Mensaje - Método: InsertMensaje - Error: %", () => servicio.InsertarMensajeService(mensaje(web, "\0", new List<UsuarioMensajeModel> { para(a) }))));

            // A recipient written twice is logged once and the answer is false; one that is no seller has no name.
            long antes = Db.Count(Log, "Proyecto: MeldeVio - Clase: Mensaje - Método: InsertMensajeDestinatario - Parametro: IdDestinatario: " + a + "%");
            // The doubled recipient fails once; the unknown one is still stored.
            Assert.False(servicio.InsertarMensajeService(mensaje(web, "doble", new List<UsuarioMensajeModel> { para(a), para(nadie), para(a) })));
            Assert.Equal(antes + 1, Db.Count(Log, "Proyecto: MeldeVio - Clase: Mensaje - Método: InsertMensajeDestinatario - Parametro: IdDestinatario: " + a + "%"));
            var doble = servicio.ObtenerListaMensajeService().Single(m => m.mensaje == texto + "doble");
            // The message keeps one row for the doubled seller, and the unknown recipient comes
            // back with an empty name.
            Assert.Equal(new[] { a + " Ana Ruiz", nadie + " " }.OrderBy(x => x), doble.listaUsuarioMensaje.Select(u => u.IdUsuarioMovil + " " + u.NombreUsuarioMovil).OrderBy(x => x));

            // Starting at the 11th character drops the ten-character texto and leaves each call's
            // suffix. Only the message without a recipient list and the one with the doubled
            // recipient were kept, in that order.
            Assert.Equal("sin,doble", Db.Scalar("select string_agg(substr(mensaje, 11), ',' order by id) from tbl_vtn_mensaje where mensaje like @p0", texto + "%"));
        }
    }
}
