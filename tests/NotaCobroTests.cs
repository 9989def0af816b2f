/*
 * Calls the collection-note and margin services in-process, seeding headers, detail lines, orders
 * and catalogue rows with SQL. Headers and lines join on idsoporteimpresion, and lines reach
 * edition names through their order, so the report tests check which pieces survive each filter.
 * Log counts error rows in tbl_vtn_ralrovex matching a LIKE pattern since a given time, which
 * confirms failures that end in null or false. The margin tests build nine catalogue keys with
 * Catalogo, turn them into a model with Margen, and compare names through the two Nombres
 * overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyraTra;
using SyraTra.BLL;
using SyraTra.Model;
using Xunit;

namespace Tests
{
    /// <summary>B4: collection notes with their report, and the micro-ally discount margins, as the admin site calls their services.</summary>
    public class NotaCobroTests
    {
        private static long Log(string mensaje, DateTime desde)
        {
            // mensaje is a LIKE pattern, so callers append % to match a prefix. Callers pass
            // DateTime.Now less one second, so matching rows from earlier runs are not counted.
            return Db.Count("select count(*) from tbl_vtn_ralrovex where mensajeerror like @p0 and fecha >= @p1", mensaje, desde);
        }

        private static int Numero()
        {
            // The value stays below 2e9 and fits an int. It serves as support id, order id and
            // catalogue key.
            return (int)Db.Count("select floor(random() * 2e9)::int");
        }

        private static int Cabecera(string usuario, string cliente, DateTime fecha)
        {
            int id = Numero();
            // numeronotacobro is 'N' followed by the id, so assertions can rebuild it. totalapagar
            // is stored as the text '1500', and the header read returns it as text.
            Db.Scalar("insert into tbl_vtn_cabeceranotacobro (idsoporteimpresion, usuario, idcliente, fecha, numeronotacobro, totalapagar) values (@p0, @p1, @p2, @p3, 'N' || @p0, '1500')", id, usuario, cliente, fecha);
            return id;
        }

        private static void Detalle(int soporte, long? pedido, DateTime publicacion, string producto)
        {
            // Every line has 10 dispatched and 2 returned. A null pedido stores a line without an
            // order, which the failure test uses.
            Db.Scalar("insert into tbl_vtn_detallenotacobro (idsoporteimpresion, idpedido, fechapublicacion, idproducto, despacho, devuelto) values (@p0, @p1, @p2, @p3, 10, 2)",
                      soporte, pedido, publicacion, producto);
        }

        /// <summary>An order of a new edition named <paramref name="edicion"/> (none when null).</summary>
        private static long Pedido(string edicion)
        {
            string id = Db.Unique();
            // With a null name the order still points at the generated key but no edition row
            // exists, so the report shows an empty edition name and logs the failed lookup.
            if (edicion != null)
                Db.Scalar("insert into tbl_vtn_edicionmedios values (@p0, @p1)", id, edicion);
            return Convert.ToInt64(Db.Scalar("insert into tbl_vtn_pedido (id, idedicionmedios, posicionorden, fechapublicacion, fechaentrega, idtipodia, cantidadentregada, cantidaddevuelta, ajustes, valorunitario, idfactura) " +
                                             "values (floor(random() * 2e9), @p0, 10, now(), now(), 1, 5, 0, 0, 1200, 0) returning id", id));
        }

        [Fact]
        public void CabecerasYDetallesSeListanYLeen()
        {
            string usuario = Db.Unique();
            DateTime hoy = DateTime.Today;
            // s2 is dated a day earlier, so ordering by Fecha lists it first.
            int s1 = Cabecera(usuario, "C1", hoy), s2 = Cabecera(usuario, "C2", hoy.AddDays(-1));
            Detalle(s1, 1, hoy, "P1");
            Detalle(s1, 2, hoy.AddDays(1), "P2");

            var cabeceras = new CabeceraNotaCobroService();
            // Filtering by this test's usuario picks its headers out of the full list.
            Assert.Equal(new[] { "N" + s2 + " C2", "N" + s1 + " C1" }, cabeceras.ObtenerListCabeceraNotaCobroService().Where(c => c.Usuario == usuario).OrderBy(c => c.Fecha).Select(c => c.NumeroNotaCobro + " " + c.IdCliente));
            var leida = cabeceras.ObtenerListCabeceraNotaCobroService(s1);
            Assert.Equal(new object[] { "1500", hoy, usuario }, new object[] { leida.TotalApagar, leida.Fecha, leida.Usuario });

            var detalles = new DetalleNotaCobroService().ObtenerListDetalleNotaCobroService(s1).OrderBy(d => d.IdProducto).ToList();
            Assert.Equal(new[] { "P1 1 10 2", "P2 2 10 2" }, detalles.Select(d => d.IdProducto + " " + d.IdPedido + " " + d.Despacho + " " + d.Devuelto));
            Assert.Equal(hoy.AddDays(1), detalles[1].FechaPublicacion);
            // A header with no lines gives an empty list, not null.
            Assert.Empty(new DetalleNotaCobroService().ObtenerListDetalleNotaCobroService(s2));
        }

        [Fact]
        public void ReporteUneCabecerasDetallesYEdiciones()
        {
            string usuario = Db.Unique(), otro = Db.Unique();
            DateTime hoy = DateTime.Today, antes = DateTime.Now.AddSeconds(-1);
            long p1 = Pedido("Edicion lunes"), p2 = Pedido("Edicion martes"), sinEdicion = Pedido(null);
            // s1 and s2 belong to usuario and s3 to otro. s2 is dated three days back.
            int s1 = Cabecera(usuario, "C1", hoy), s2 = Cabecera(usuario, "C2", hoy.AddDays(-3)), s3 = Cabecera(otro, "C3", hoy);
            Detalle(s1, p1, hoy, "P1");
            Detalle(s1, sinEdicion, hoy.AddDays(2), "P2");
            Detalle(s2, p2, hoy.AddDays(-3), "P3");
            Detalle(s3, p1, hoy, "P1");
            var servicio = new CabeceraNotaCobroService();
            // reporte orders headers by date, then customer, and each header's lines by product.
            // An order without an edition prints as 'P2 ' with a trailing space.
            Func<FiltroReporteNotaCobroModel, string[]> reporte = f => servicio.ObtenerListReporteNotaCobroService(f)
                .OrderBy(r => r.Fecha).ThenBy(r => r.IdCliente).Select(r => r.NumeroNotaCobro + ":" + string.Join(",", r.Detalle.OrderBy(d => d.IdProducto).Select(d => d.IdProducto + " " + d.DeEdicionMedios))).ToArray();

            // Filtering by usuario alone returns s2 then s1. otro's s3 is left out.
            Assert.Equal(new[] { "N" + s2 + ":P3 Edicion martes", "N" + s1 + ":P1 Edicion lunes,P2 " },
                         reporte(new FiltroReporteNotaCobroModel { CedulaUsuario = new List<string> { usuario } }));
            // With both users but only customers C1 and C3, s2 (customer C2) drops out.
            Assert.Equal(new[] { "N" + s1 + ":P1 Edicion lunes,P2 ", "N" + s3 + ":P1 Edicion lunes" },
                         reporte(new FiltroReporteNotaCobroModel { CedulaUsuario = new List<string> { usuario, otro }, DestinatarioMercancia = new List<string> { "C1", "C3" } }));
            // Print dates bound the headers; publication dates bound the lines and drop headers left without any.
            Assert.Equal(new[] { "N" + s2 + ":P3 Edicion martes" },
                         reporte(new FiltroReporteNotaCobroModel { CedulaUsuario = new List<string> { usuario }, FechaInicioImpresion = hoy.AddDays(-3), FechaFinImpresion = hoy.AddDays(-1) }));
            // Publication from one to two days ahead keeps only s1's P2 line, dated two days
            // ahead. s1's P1 of today falls away, and s2 loses its only line, so it goes too.
            Assert.Equal(new[] { "N" + s1 + ":P2 " },
                         reporte(new FiltroReporteNotaCobroModel { CedulaUsuario = new List<string> { usuario }, FechaInicioPublicacion = hoy.AddDays(1), FechaFinPublicacion = hoy.AddDays(2) }));
            // The lookup of the order without an edition logs 'Sequence contains no elements', yet
            // the report still comes back. At least one such row is required, not exactly one.
            Assert.True(Log("Proyecto: MeldeVio - Clase: EdicionMedios - Método: SelectEdicionMedios - Error: Sequence contains no elements%", antes) >= 1);
        }

        [Fact]
        public void ReporteAuditoriaMarcaEnviadosYNoEnviados()
        {
            string usuario = Db.Unique();
            DateTime hoy = DateTime.Today;
            // repetido sits on s1, on s2 and on another seller's note. solo is only on s1 and otro
            // only on s3.
            long repetido = Pedido("Edicion jueves"), solo = Pedido("Edicion viernes"), otro = Pedido("Edicion sabado");
            int s1 = Cabecera(usuario, "C1", hoy), s2 = Cabecera(usuario, "C1", hoy.AddDays(1)), s3 = Cabecera(usuario, "C1", hoy.AddDays(2));
            Detalle(s1, repetido, hoy, "P1");
            Detalle(s1, solo, hoy, "P2");
            Detalle(s2, repetido, hoy, "P1");
            Detalle(s3, otro, hoy, "P3");
            // Another seller's note repeats the order too, but the header filter keeps it out.
            Detalle(Cabecera(Db.Unique(), "C1", hoy), repetido, hoy, "P1");
            // The audit row links repetido with s2 and s1.
            Db.Scalar("insert into audit_relacionpedidoerrores values (@p0, @p1, 3, @p2, 7)", repetido, s2, s1);

            var reporte = new CabeceraNotaCobroService().ObtenerListReporteAuditoriaNotaCobroService(new FiltroReporteNotaCobroModel { CedulaUsuario = new List<string> { usuario } });
            // s3, which the audit row does not name, is left out. Every line of a kept note is
            // listed: repetido is True under s1 and False under s2, and solo is False.
            Assert.Equal(new[] { "N" + s1 + ":P1 Edicion jueves True,P2 Edicion viernes False", "N" + s2 + ":P1 Edicion jueves False" },
                         reporte.OrderBy(r => r.Fecha).Select(r => r.NumeroNotaCobro + ":" + string.Join(",", r.Detalle.OrderBy(d => d.IdProducto).Select(d => d.IdProducto + " " + d.DeEdicionMedios + " " + d.EstadoEnvio))));
        }

        [Fact]
        public void NotasSinDatosOConFallasDanNullYSeRegistran()
        {
            DateTime antes = DateTime.Now.AddSeconds(-1);
            string usuario = Db.Unique();
            int desconocido = Numero(), s1 = Cabecera(usuario, "C1", DateTime.Today);
            var servicio = new CabeceraNotaCobroService();
            // Id 0 gives null. The unknown id gives null plus exactly one log row naming it.
            Assert.Null(servicio.ObtenerListCabeceraNotaCobroService(0));
            Assert.Null(servicio.ObtenerListCabeceraNotaCobroService(desconocido));
            Assert.Equal(1, Log("No se encuentran registro en la tabla CabeceraNotaCobro para el id: " + desconocido, antes));
            // Lines of an unknown header come back as an empty list.
            Assert.Empty(new DetalleNotaCobroService().ObtenerListDetalleNotaCobroService(desconocido));
            // A null filter makes both reports return null.
            Assert.Null(servicio.ObtenerListReporteNotaCobroService(null));
            Assert.Null(servicio.ObtenerListReporteAuditoriaNotaCobroService(null));

            // An unknown order keeps its line without an edition name; a line without an order ends the whole report in the logged error.
            int pedido = Numero();
            // pedido is a random number with no order row behind it. Its line keeps an empty
            // edition name, and one log row names the missing order.
            Detalle(s1, pedido, DateTime.Today, "P1");
            var filtro = new FiltroReporteNotaCobroModel { CedulaUsuario = new List<string> { usuario } };
            Assert.Equal("P1 ", servicio.ObtenerListReporteNotaCobroService(filtro).Single().Detalle.Select(d => d.IdProducto + " " + d.DeEdicionMedios).Single());
            Assert.Equal(1, Log("No se encuentran registro en la tabla Pedido para el id: " + pedido, antes));
            Detalle(s1, null, DateTime.Today, "P2");
            try
            {
                Assert.Null(servicio.ObtenerListReporteNotaCobroService(filtro));
                // The logged error names ObtenerListCabeceraNotaCobroService, though the report
                // method was called.
                Assert.True(Log("Proyecto: SyraTra - Clase: CabeceraNotaCobroService - Método: ObtenerListCabeceraNotaCobroService - Error: Nullable object must have a value.%", antes) >= 1);
            }
            finally
            {
                // The line without an order is removed whatever the assertions did, so the header
                // is not left with it.
                Db.Scalar("delete from tbl_vtn_detallenotacobro where idsoporteimpresion = @p0 and idpedido is null", s1);
            }
        }
    

        /// <summary>A new organisation, channel, product, office, publication, customer group, payer, customer and day type: their keys in that order.</summary>
        private static string[] Catalogo(bool guardar = true)
        {
            // Seven keys come first, then two random numbers. The customer's number doubles as its
            // bigint id, and the day-type number is cast to int.
            string[] k = Enumerable.Range(0, 7).Select(i => Db.Unique()).Concat(new[] { Numero().ToString(), Numero().ToString() }).ToArray();
            // With guardar false the keys are returned unsaved, so no catalogue row matches them.
            if (guardar)
            Db.Scalar("insert into tbl_vtn_organizacionventas values (@p0, 'Org ' || @p0); insert into tbl_vtn_canaldistribucion values (@p1, 'Canal ' || @p1); " +
                      "insert into tbl_vtn_producto (idproducto, deproducto, tarifalva) values (@p2, 'Producto ' || @p2, 0); insert into tbl_vtn_oficinaventas values (@p3, 'Oficina ' || @p3); " +
                      "insert into tbl_vtn_publicacion values (@p4, 'Publicacion ' || @p4); insert into tbl_vtn_grupoclientes values (@p5, 'Grupo ' || @p5); " +
                      "insert into tbl_vtn_responsablepago (responsablepago, nombreresponsablepago) values (@p6, 'Pagador ' || @p6); " +
                      "insert into tbl_vtn_cliente (id, destinatariomercancia, nombredestinatariomercancia, cupocredito, cupoconsumido, estadocontrato) values (@p7::bigint, @p7, 'Cliente ' || @p7, 0, 0, 1); " +
                      "insert into tbl_vtn_tipodia values (@p8::int, 'Dia ' || @p8)", k.Cast<object>().ToArray());
            return k;
        }

        private static MargenMicroaliadoModel Margen(string cedula, int descuento, DateTime inicio, string[] k)
        {
            // Each collection holds a single item built only from its key. FechaFin is always 30
            // days after FechaInicio.
            return new MargenMicroaliadoModel
            {
                CedulaMicroaliado = cedula, Descuento = descuento, FechaInicio = inicio, FechaFin = inicio.AddDays(30),
                OrganizacionVentas = new List<OrganizacionVentaModel> { new OrganizacionVentaModel { IdOrganizacionVentas = k[0] } },
                CanalDistribucion = new List<CanalDistribucionModel> { new CanalDistribucionModel { IdCanalDistribucion = k[1] } },
                Producto = new List<ProductoModel> { new ProductoModel { IdProducto = k[2] } },
                OficinaVentas = new List<OficinaVentaModel> { new OficinaVentaModel { IdOficinaVentas = k[3] } },
                Publicacion = new List<PublicacionModel> { new PublicacionModel { IdPublicacion = k[4] } },
                GrupoClientes = new List<GrupoClienteModel> { new GrupoClienteModel { IdGrupoClientes = k[5] } },
                ResponsablePagos = new List<ResponsablePagoModel> { new ResponsablePagoModel { ResponsablePago = k[6] } },
                Cliente = new List<ClienteModel> { new ClienteModel { DestinatarioMercancia = k[7] } },
                DiaSemana = new List<TipoDiaModel> { new TipoDiaModel { IdTipoDia = int.Parse(k[8]) } },
            };
        }

        /// <summary>The names of a margin's nine collections, in the order of <see cref="Catalogo"/>.</summary>
        private static string[] Nombres(MargenMicroaliadoModel m)
        {
            // Single() throws unless a collection holds exactly one item, so these comparisons
            // also check that no extra entries were read. For the customer, the key is read rather
            // than a name.
            return new[] { m.OrganizacionVentas.Single().OrganizacionVentas, m.CanalDistribucion.Single().CanalDistribucion, m.Producto.Single().DeProducto,
                           m.OficinaVentas.Single().OficinaVentas, m.Publicacion.Single().DePublicacion, m.GrupoClientes.Single().GrupoClientes,
                           m.ResponsablePagos.Single().NombreResponsablePago, m.Cliente.Single().DestinatarioMercancia, m.DiaSemana.Single().DeTipoDia };
        }

        private static string[] Nombres(string[] k)
        {
            // The customer entry is the bare key, matching Nombres of a model. Its stored name,
            // 'Cliente ' plus the key, is checked separately.
            return new[] { "Org " + k[0], "Canal " + k[1], "Producto " + k[2], "Oficina " + k[3], "Publicacion " + k[4], "Grupo " + k[5], "Pagador " + k[6], k[7], "Dia " + k[8] };
        }

        private static DateTime Inicio()
        {
            // A random minute offset into a far-off year gives each test its own start time, and
            // the repeat test counts rows by that time.
            return new DateTime(2100, 1, 1).AddMinutes(Numero());
        }

        [Fact]
        public void MargenInsertaListaLeeYActualiza()
        {
            string cedula = Db.Unique();
            string[] a = Catalogo(), b = Catalogo();
            DateTime inicio = Inicio();
            var servicio = new MargenMicroaliadoService();
            Assert.True(servicio.InsertarMargenMicroaliaService(Margen(cedula, 12, inicio, a)));
            // The margin is found by responsablepago, which holds the cedula.
            long id = Db.Count("select id from tbl_vtn_margenmicroaliado where responsablepago = @p0", cedula);

            var leido = servicio.ObtenerListaMargenMicroaliadoService(id);
            Assert.Equal(new object[] { cedula, 12, inicio, inicio.AddDays(30) }, new object[] { leido.CedulaMicroaliado, leido.Descuento, leido.FechaInicio, leido.FechaFin });
            Assert.Equal(Nombres(a), Nombres(leido));
            Assert.Equal("Cliente " + a[7], leido.Cliente.Single().NombreDestinatarioMercancia);
            // The list read fills Cliente.Id with the customer key.
            var deLista = servicio.ObtenerListaMargenMicroaliadoService().Single(m => m.Id == id);
            Assert.Equal(cedula + " " + a[7], deLista.CedulaMicroaliado + " " + deLista.Cliente.Single().Id);
            Assert.Equal(Nombres(a), Nombres(deLista));

            // The update changes the discount, the dates and all nine sets, and passes another
            // cedula.
            var cambio = Margen("otra", 20, inicio.AddDays(1), b);
            cambio.Id = id;
            Assert.True(servicio.UpdateMargenMicroaliadoService(cambio));
            leido = servicio.ObtenerListaMargenMicroaliadoService(id);
            // FechaFin moves with FechaInicio: a start one day later gives an end 31 days after
            // the original start.
            Assert.Equal(new object[] { 20, inicio.AddDays(1), inicio.AddDays(31) }, new object[] { leido.Descuento, leido.FechaInicio, leido.FechaFin });
            Assert.Equal(Nombres(b), Nombres(leido));
            // responsablepago keeps the original cedula after the update.
            Assert.Equal(cedula, Db.Scalar("select responsablepago from tbl_vtn_margenmicroaliado where id = @p0", id));
        }

        [Fact]
        public void MargenConLasMismasFechasYConjuntosNoSeRepite()
        {
            string[] a = Catalogo(), b = Catalogo();
            DateTime inicio = Inicio();
            var servicio = new MargenMicroaliadoService();
            // margenes counts rows by this test's own start time.
            Func<long> margenes = () => Db.Count("select count(*) from tbl_vtn_margenmicroaliado where fechainicio = @p0", inicio);
            Assert.True(servicio.InsertarMargenMicroaliaService(Margen("m1", 10, inicio, a)));
            // The same dates and sets with another cedula and discount are refused.
            Assert.False(servicio.InsertarMargenMicroaliaService(Margen("m2", 15, inicio, a)));

            // A margin whose sets the stored one holds is a repeat; one more channel, another publication, or other dates, is not.
            var parte = Margen("m3", 15, inicio, a);
            parte.Producto = new List<ProductoModel>();
            // Only the product set was emptied, yet the insert returns false and the count stays
            // at 1.
            Assert.False(servicio.InsertarMargenMicroaliaService(parte));
            Assert.Equal(1, margenes());
            var mas = Margen("m4", 15, inicio, a);
            mas.CanalDistribucion.Add(new CanalDistribucionModel { IdCanalDistribucion = b[1] });
            Assert.True(servicio.InsertarMargenMicroaliaService(mas));
            Assert.True(servicio.InsertarMargenMicroaliaService(Margen("m5", 15, inicio.AddDays(1), a)));
            // The wider channel set and the later start both insert, but only mas shares the start
            // time, so margenes reaches 2.
            Assert.Equal(2, margenes());
            var otra = Margen("m6", 15, inicio, a);
            otra.Publicacion = new List<PublicacionModel> { new PublicacionModel { IdPublicacion = b[4] } };
            Assert.True(servicio.InsertarMargenMicroaliaService(otra));
        }

        [Fact]
        public void MargenSinDatosOConFallasDaNullOFalseYSeRegistra()
        {
            DateTime antes = DateTime.Now.AddSeconds(-1);
            long desconocido = Numero();
            string cedula = Db.Unique();
            string[] a = Catalogo();
            var servicio = new MargenMicroaliadoService();
            // A null model gives false for both insert and update. Id 0 and an unknown id give
            // null, the unknown one with one log row.
            Assert.False(servicio.InsertarMargenMicroaliaService(null));
            Assert.False(servicio.UpdateMargenMicroaliadoService(null));
            Assert.Null(servicio.ObtenerListaMargenMicroaliadoService(0));
            Assert.Null(servicio.ObtenerListaMargenMicroaliadoService(desconocido));
            Assert.Equal(1, Log("No se encuentran registro en la tabla margen Microaliado para el id: " + desconocido, antes));
            var cambio = Margen("x", 1, Inicio(), a);
            cambio.Id = desconocido;
            // Updating an id with no stored margin returns false. The log shows a null reference
            // inside UpdateMargenMicroaliado.
            Assert.False(servicio.UpdateMargenMicroaliadoService(cambio));
            Assert.True(Log("Proyecto: MeldeVio - Clase: MargenMicroaliado - Método: UpdateMargenMicroaliado - Error: Object reference not set%", antes) >= 1);

            // Unknown keys are dropped; a key sent twice makes the insert fail.
            Assert.True(servicio.InsertarMargenMicroaliaService(Margen(cedula, 5, Inicio(), Catalogo(false))));
            var leido = servicio.ObtenerListaMargenMicroaliadoService(Db.Count("select id from tbl_vtn_margenmicroaliado where responsablepago = @p0", cedula));
            // With keys unknown to the catalogue, the margin reads back with empty product,
            // customer, day and organisation lists.
            Assert.Empty(leido.Producto.Concat<object>(leido.Cliente).Concat(leido.DiaSemana).Concat(leido.OrganizacionVentas));
            // The channel list reads back as null rather than empty.
            Assert.Null(leido.CanalDistribucion);
            var doble = Margen("y", 1, Inicio(), a);
            doble.CanalDistribucion.Add(new CanalDistribucionModel { IdCanalDistribucion = a[1] });
            Assert.False(servicio.InsertarMargenMicroaliaService(doble));
            // Only the prefix of the insert error is matched, so any failure text inside
            // InsertMargenMicroaliado satisfies it.
            Assert.True(Log("Proyecto: MeldeVio - Clase: MargenMicroaliado - Método: InsertMargenMicroaliado - Error: %", antes) >= 1);
        }
    }
}
