/*
 * Drives the customer, order, tracking, goods-transfer and cheque services directly against the
 * database, then checks return values, stored columns and rows in the error table
 * tbl_vtn_ralrovex. The insert services return only a bool, so helpers read generated ids back by
 * SQL and build the orders, invoices and transfer models that tests share. Failure checks go
 * through EnElLog, which needs each call to return false and to add exactly one log row matching
 * its pattern. Transfers link the pieces: saving them adds to an invoice's returns total, may
 * withdraw the invoice from the phone, and flags the order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyraTra.BLL;
using SyraTra.Model;
using SyraTra.Model.Filtros;
using Xunit;

namespace Tests
{
    /// <summary>B4: customers, orders, seller positions, goods transfers and cheques, as the admin site calls their services.</summary>
    public class ClienteAdminTests
    {
        /// <summary>
        /// This count has no time bound, so EnElLog compares counts taken before and after a call
        /// instead.
        /// </summary>
        private const string Log = "select count(*) from tbl_vtn_ralrovex where mensajeerror like @p0";

        /// <summary>
        /// Counts matching rows, runs falla, asserts that it returned false, and then requires
        /// exactly one more matching row. Another test writing the same pattern at the same moment
        /// would push the count past antes + 1.
        /// </summary>
        private static void EnElLog(string patron, Func<bool> falla)
        {
            long antes = Db.Count(Log, patron);
            Assert.False(falla());
            Assert.Equal(antes + 1, Db.Count(Log, patron));
        }

        /// <summary>
        /// The select returns the id column, not a count, of the one customer stored with this
        /// document, so the document has to match a single row.
        /// </summary>
        private static long IdCliente(string documento)
        {
            return Db.Count("select id from tbl_vtn_cliente where destinatariomercancia = @p0", documento);
        }

        /// <summary>
        /// Shared order template in which only the document and CantidadEntregada vary.
        /// </summary>
        private static PedidoModel Pedido(string documento, decimal entregada)
        {
            return new PedidoModel
            {
                DestinatarioMercancia = documento, IdProducto = "P1", PosicionOrden = 10, FechaPublicacion = new DateTime(2026, 12, 14), FechaEntrega = new DateTime(2026, 12, 15),
                IdTipoDia = 1, CantidadEntregada = entregada, ValorUnitario = 1500.5, IdFactura = 7, Margen = 3,
            };
        }

        [Fact]
        public async Task ClienteServiceInsertaListaObtieneActualizaYBorra()
        {
            var servicio = new ClienteService();
            string doc = Db.Unique();
            Assert.True(servicio.InsertarClienteService(new ClienteModel { DestinatarioMercancia = doc, NombreDestinatarioMercancia = "Tienda", CupoCredito = 500.25m, EstadoContrato = 1, EnablePlanilla = true }));
            long id = IdCliente(doc);
            // Both the sync and async listings must include the new customer; the first is matched
            // by generated id, the second by document.
            Assert.Equal("Tienda", servicio.ObtenerListaClienteService().Single(c => c.Id == id).NombreDestinatarioMercancia);
            Assert.Equal("Tienda", (await servicio.ObtenerListaClienteAsyncService()).Single(c => c.DestinatarioMercancia == doc).NombreDestinatarioMercancia);

            var leido = servicio.ObtenerListaClienteService(id.ToString());
            Assert.Equal(new object[] { doc, 500.25m, 1, true }, new object[] { leido.DestinatarioMercancia, leido.CupoCredito, leido.EstadoContrato, leido.EnablePlanilla });
            leido.NombreEstablecimiento = "Kiosco";
            leido.CupoConsumido = 99.5m;
            Assert.True(servicio.UpdateClienteService(leido));
            // The lookup also accepts the id followed by ".0", so the text is read as a number
            // rather than compared as a string.
            Assert.Equal("Kiosco", servicio.ObtenerListaClienteService(id + ".0").NombreEstablecimiento);
            // The raw query shows the update wrote cupoconsumido 99.5 and kept cupocredito 500.25
            // from the read model.
            Assert.Equal(99.5m, Db.Scalar("select cupoconsumido from tbl_vtn_cliente where id = @p0 and cupocredito = 500.25", id));

            Assert.True(servicio.DeleteClienteService(new ClienteModel { Id = id }));
            Assert.Null(servicio.ObtenerListaClienteService(id.ToString()));
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_cliente where id = @p0", id));
        }

        [Fact]
        public void ClienteServiceFiltraYPagina()
        {
            var servicio = new ClienteService();
            // p is the shared document prefix of the three customers. a has RP, office and
            // channel; b has group and organization; c has RP, office and group.
            string p = Db.Unique(8), ofi = Db.Unique(), can = Db.Unique(), gru = Db.Unique(), org = Db.Unique();
            Assert.True(servicio.InsertarClienteService(new ClienteModel { DestinatarioMercancia = p + "a", ResponsablePago = "RP" + p, IdOficinaVentas = ofi, IdCanalDistribucion = can, oficinaString = "Ofi", EnablePlanilla = true }));
            Assert.True(servicio.InsertarClienteService(new ClienteModel { DestinatarioMercancia = p + "b", IdGrupoVendedor = gru, IdOrganizacionVentas = org }));
            Assert.True(servicio.InsertarClienteService(new ClienteModel { DestinatarioMercancia = p + "c", ResponsablePago = "RP" + p, IdOficinaVentas = ofi, IdGrupoVendedor = gru }));

            // Builds a filter for prefix p, page 1 of 10, with empty lists, lets the lambda change
            // it, and renders NumeroPaginas, a colon and each result's suffix letter in the order
            // returned.
            Func<Action<FiltroClienteModel>, string> clientes = cambio =>
            {
                var f = new FiltroClienteModel { Documento = p, PaginaActual = 1, RegistrosPagina = 10, IdOficinaVenta = new List<string>(), IdCanalDistribucion = new List<string>(), IdGrupoVendedor = new List<string>(), IdOrganizacionVenta = new List<string>() };
                cambio(f);
                var r = servicio.ObtenerListaClienteService2(f);
                return r.NumeroPaginas + ":" + string.Join(",", r.Clientes.Select(c => c.DestinatarioMercancia.Substring(p.Length)));
            };
            // Worked numbers: all three match, so page 1 of size 10 gives a,b,c; page 2 of size 1
            // skips one row and gives b; page 3 of size 2 skips four rows and is empty. The number
            // before the colon is 3 each time, the count of matching customers, whatever the page
            // size.
            Assert.Equal("3:a,b,c", clientes(f => { }));
            Assert.Equal("3:b", clientes(f => { f.PaginaActual = 2; f.RegistrosPagina = 1; }));
            Assert.Equal("3:", clientes(f => { f.PaginaActual = 3; f.RegistrosPagina = 2; }));
            // A partial document matches: p alone finds all three, while p plus "b" finds only b.
            Assert.Equal("1:b", clientes(f => f.Documento = p + "b"));
            // ResponsablePago p matches the stored "RP" + p, so this filter also accepts a partial
            // value.
            Assert.Equal("2:a,c", clientes(f => f.ResponsablePago = p));
            Assert.Equal("2:a,c", clientes(f => f.IdOficinaVenta.Add(ofi)));
            // A non-empty list filters by membership, so the extra unknown channel doesn't hide a.
            Assert.Equal("1:a", clientes(f => f.IdCanalDistribucion.AddRange(new[] { can, Db.Unique() })));
            Assert.Equal("2:b,c", clientes(f => f.IdGrupoVendedor.Add(gru)));
            Assert.Equal("1:b", clientes(f => f.IdOrganizacionVenta.Add(org)));
            // Filters combine with AND: office plus group leaves only c, the one customer that has
            // both.
            Assert.Equal("1:c", clientes(f => { f.IdOficinaVenta.Add(ofi); f.IdGrupoVendedor.Add(gru); }));
            // An exact document gives a single customer, whose listing entry carries every field
            // checked below.
            var a = servicio.ObtenerListaClienteService2(new FiltroClienteModel { Documento = p + "a", PaginaActual = 1, RegistrosPagina = 5, IdOficinaVenta = new List<string>(), IdCanalDistribucion = new List<string>(), IdGrupoVendedor = new List<string>(), IdOrganizacionVenta = new List<string>() }).Clientes.Single();
            Assert.Equal(new object[] { "RP" + p, ofi, can, "Ofi", true }, new object[] { a.ResponsablePago, a.IdOficinaVentas, a.IdCanalDistribucion, a.oficinaString, a.EnablePlanilla });
        }

        [Fact]
        public void ClienteServiceSinDatosOIdDesconocidoDaFalseONullYQuedaEnElLog()
        {
            var servicio = new ClienteService();
            // || stops at the first true, so all three calls run only when each returns false,
            // which is what is expected here.
            Assert.False(servicio.InsertarClienteService(null) || servicio.UpdateClienteService(null) || servicio.DeleteClienteService(null));
            // ?? calls the empty-string lookup only when the null lookup gives null, so both must
            // give null.
            Assert.Null(servicio.ObtenerListaClienteService(null) ?? servicio.ObtenerListaClienteService(""));

            // A large id that the table is not expected to hold.
            long id = long.MaxValue - 11;
            EnElLog("No se encuentran registro en la tabla Cliente para el id: " + id, () => servicio.ObtenerListaClienteService(id.ToString()) != null);
            // "x1" is not a number, so the lookup fails and logs an error naming the IdCliente
            // parameter instead of a not-found message.
            EnElLog("Proyecto: SyraTra - Clase: ClienteService - Método: ObtenerListaClienteService Parametro: IdCliente  - Error: %", () => servicio.ObtenerListaClienteService("x1") != null);
            // Update and delete of the missing id each return false and add one error row.
            EnElLog("Proyecto: MeldeVio - Clase: Cliente - Método: UpdateCliente - Error: %", () => servicio.UpdateClienteService(new ClienteModel { Id = id }));
            EnElLog("Proyecto: MeldeVio - Clase: Cliente - Método: DeleteCliente - Error: %", () => servicio.DeleteClienteService(new ClienteModel { Id = id }));
            // A filter without its lists fails on the first Count and is logged, not an empty page.
            EnElLog("Proyecto: SyraTra - Clase: ClienteService - Método: ObtenerListaClienteService - Error: %", () => servicio.ObtenerListaClienteService2(new FiltroClienteModel { Documento = Db.Unique() }) != null);
        }

        [Fact]
        public void PedidoServiceInsertaListaObtieneActualizaYBorra()
        {
            var servicio = new PedidoService();
            string doc = Db.Unique();
            Assert.True(servicio.InsertarPedidoService(Pedido(doc, 50)));
            // The generated order id is read back by document, just as for customers.
            long id = Db.Count("select id from tbl_vtn_pedido where destinatariomercancia = @p0", doc);
            Assert.Equal(50m, servicio.ObtenerListaPedidoService().Single(x => x.Id == id).CantidadEntregada);

            var leido = servicio.ObtenerListaPedidoService(id);
            // PosicionOrden comes back as decimal 10 and IdFactura as long 7, while Margen is null
            // although the template set 3.
            Assert.Equal(new object[] { doc, 10m, new DateTime(2026, 12, 15), 1500.5, 7L, null }, new object[] { leido.DestinatarioMercancia, leido.PosicionOrden, leido.FechaEntrega, leido.ValorUnitario, leido.IdFactura, leido.Margen });
            leido.CantidadDevuelta = 12;
            leido.RecibidoMovil = true;
            // RecibidoMovil and CantidadDevuelta change, and the raw query confirms that
            // CantidadEntregada keeps 50.
            Assert.True(servicio.UpdatePedidoService(leido));
            Assert.Equal(12m, servicio.ObtenerListaPedidoService(id).CantidadDevuelta);
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_pedido where id = @p0 and cantidaddevuelta = 12 and cantidadentregada = 50 and recibidomovil", id));

            Assert.True(servicio.DeletePedidoService(new PedidoModel { Id = id }));
            Assert.Null(servicio.ObtenerListaPedidoService(id));
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_pedido where id = @p0", id));
        }

        [Fact]
        public void PedidoServiceSinDatosOIdDesconocidoDaFalseONullYQuedaEnElLog()
        {
            var servicio = new PedidoService();
            Assert.False(servicio.InsertarPedidoService(null) || servicio.UpdatePedidoService(null) || servicio.DeletePedidoService(null));
            // Ids 0 and -3 give null without a not-found row, since the count before and after
            // must match, unlike the large id below.
            long antes = Db.Count(Log, "No se encuentran registro en la tabla Pedido para el id: %");
            Assert.Null(servicio.ObtenerListaPedidoService(0) ?? servicio.ObtenerListaPedidoService(-3));
            Assert.Equal(antes, Db.Count(Log, "No se encuentran registro en la tabla Pedido para el id: %"));

            long id = long.MaxValue - 13;
            // The update and delete patterns end in %, so any error text counts, but each call
            // must add exactly one row.
            EnElLog("No se encuentran registro en la tabla Pedido para el id: " + id, () => servicio.ObtenerListaPedidoService(id) != null);
            EnElLog("Proyecto: MeldeVio - Clase: Pedido - Método: UpdatePedido - Error: %", () => servicio.UpdatePedidoService(new PedidoModel { Id = id }));
            EnElLog("Proyecto: MeldeVio - Clase: Pedido - Método: DeletePedido - Error: %", () => servicio.DeletePedidoService(new PedidoModel { Id = id }));
        }

        [Fact]
        public void TrackingServiceGuardaYListaLasPosicionesDelDia()
        {
            var servicio = new TrackingService();
            string usuario = Db.Unique();
            DateTime dia = new DateTime(2026, 12, 14);
            // The four points sit 8, 24, 9 and 25 hours after midnight of dia, and the 9-hour
            // point has latitude "0". So dia yields only 4.6, and the next day yields the 24- and
            // 25-hour points, 4.7 and 4.8.
            Assert.True(servicio.InsertarTrackingService(new TrackingModel { usuarioMovil = usuario, Latitud = "4.6", Longitud = "-74.1", Fecha = dia.AddHours(8) }));
            Assert.True(servicio.InsertarTrackingService(new TrackingModel { usuarioMovil = usuario, Latitud = "4.7", Longitud = "-74.2", Fecha = dia.AddHours(24) }));
            Assert.True(servicio.InsertarTrackingService(new TrackingModel { usuarioMovil = usuario, Latitud = "0", Longitud = "-74.2", Fecha = dia.AddHours(9) }));
            Assert.True(servicio.InsertarTrackingService(new TrackingModel { usuarioMovil = usuario, Latitud = "4.8", Longitud = "-74.3", Fecha = dia.AddHours(25) }));
            // All four rows are stored, so the day window and the zero filter apply only when
            // reading.
            Assert.Equal(4, Db.Count("select count(*) from tbl_vtn_tracking where usuariomovil = @p0", usuario));

            // The 24 hours end before the next midnight, and points at latitude or longitude "0" are left out.
            Assert.Equal("4.6", string.Join(",", servicio.ObtenerListaTrackingService(usuario, dia).Select(t => t.Latitud).OrderBy(x => x)));
            Assert.Equal("4.7,4.8", string.Join(",", servicio.ObtenerListaTrackingService(usuario, dia.AddDays(1)).Select(t => t.Latitud).OrderBy(x => x)));
            // An unknown user gives an empty list, but a null or empty user gives null.
            Assert.Empty(servicio.ObtenerListaTrackingService(Db.Unique(), dia));
            Assert.Null(servicio.ObtenerListaTrackingService(null, dia) ?? servicio.ObtenerListaTrackingService("", dia));
            Assert.False(servicio.InsertarTrackingService(null));
        }

        /// <summary>
        /// A random bigint below 10^9, used for user and invoice ids; it is only probably unused.
        /// </summary>
        private static long Numero()
        {
            return Db.Count("select floor(random() * 1000000000)::bigint");
        }

        /// <summary>
        /// Inserts an order with 20 delivered for destino and reads back its id, so destino must
        /// not already be used by another order.
        /// </summary>
        private static long NuevoPedido(string destino)
        {
            Assert.True(new PedidoService().InsertarPedidoService(Pedido(destino, 20)));
            return Db.Count("select id from tbl_vtn_pedido where destinatariomercancia = @p0", destino);
        }

        /// <summary>
        /// The invoice starts with the given saldo, zero returns and recibidomovil false.
        /// </summary>
        private static long NuevaFactura(double saldo)
        {
            long factura = Numero();
            Db.Scalar("insert into tbl_vtn_factura (id, saldo, totaldevoluciones, recibidomovil) values (@p0, @p1, 0, false)", factura, saldo);
            return factura;
        }

        /// <summary>
        /// Every field is a string, ids and amounts included; total is the amount added to the
        /// invoice's totaldevoluciones.
        /// </summary>
        private static TransladoMercanciaModel Traslado(long pedido, string factura, string destino, string usuario, string cantidad, string total)
        {
            return new TransladoMercanciaModel
            {
                idPedido = pedido.ToString(), idFactura = factura, clienteDestino = destino, cantidadTraslado = cantidad, total = total,
                fechaInicioMovil = "2026-12-14", fechaFinMovil = "2026-12-15", latitud = "4.6", longitud = "-74.1", idUsuarioMovil = usuario,
            };
        }

        /// <summary>
        /// Matches an order flagged by a transfer: received and sent by the phone, not sent to the
        /// server, and with a reception date.
        /// </summary>
        private const string Marcado = "select count(*) from tbl_vtn_pedido where id = @p0 and recibidomovil and enviadomovil and not enviadoservidor and fecharecepcionmovil is not null";

        [Fact]
        public void TransladoMercanciaServiceGuardaLosTrasladosYActualizaFacturaYPedido()
        {
            string usuario = Numero().ToString(), destino = Db.Unique();
            long pedido = NuevoPedido(destino), factura = NuevaFactura(100);
            // Two transfers of 3 and 5 units for one order and invoice, with totals 60 and 50.
            Assert.True(new TransladoMercanciaService().InsertarTransalado(new List<TransladoMercanciaModel> { Traslado(pedido, factura.ToString(), destino, usuario, "3", "60"), Traslado(pedido, factura.ToString(), destino, usuario, "5", "50") }));
            // Gives "3,5" only if both rows were saved with the model's user, order, client, dates
            // and latitude, plus a server-set fechatraslado and the sent flags.
            Assert.Equal("3,5", Db.Scalar("select string_agg(cantidadtraslado::text, ',' order by cantidadtraslado) from tbl_vtn_trasladomercancia where idusuariomovil = @p0 and idpedido = @p1 and clientedestino = @p2 " +
                "and fechainiciomovil = '2026-12-14' and fechafinmovil = '2026-12-15' and latitud = '4.6' and fechatraslado is not null and enviadomovil and not enviadoservidor", usuario, pedido, destino));
            // 60 and 50 of returns reach the balance of 100, so the invoice is no longer offered to the phone.
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_factura where id = @p0 and totaldevoluciones = 110 and not recibidomovil", factura));
            Assert.Equal(1, Db.Count(Marcado, pedido));
        }

        [Fact]
        public void TransladoMercanciaServiceSinFacturaOConErrorNoActualizaNada()
        {
            var servicio = new TransladoMercanciaService();
            string usuario = Numero().ToString(), destino = Db.Unique();
            // pedido gets a transfer that names the invoice, while otro gets only transfers with
            // an empty or an unknown invoice id.
            long pedido = NuevoPedido(destino), otro = NuevoPedido(destino + "x"), factura = NuevaFactura(100);
            Assert.False(servicio.InsertarTransalado(null));
            // A null list returns false and an empty list returns true.
            Assert.True(servicio.InsertarTransalado(new List<TransladoMercanciaModel>()));

            // Under the balance the invoice stays offered; without an invoice id, or with an unknown one, no invoice or order changes.
            Assert.True(servicio.InsertarTransalado(new List<TransladoMercanciaModel> { Traslado(pedido, factura.ToString(), destino, usuario, "1", "30"), Traslado(otro, "", destino, usuario, "2", "40"), Traslado(otro, Numero().ToString(), destino, usuario, "3", "40") }));
            // All three transfers are stored, including those with no usable invoice.
            Assert.Equal(3, Db.Count("select count(*) from tbl_vtn_trasladomercancia where idusuariomovil = @p0", usuario));
            // Worked numbers: 0 + 30 = 30 is under the saldo of 100, so after the save
            // recibidomovil is true, although the invoice was inserted with false.
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_factura where id = @p0 and totaldevoluciones = 30 and recibidomovil", factura));
            // Only pedido is flagged; otro stays unflagged.
            Assert.Equal("1,0", Db.Count(Marcado, pedido) + "," + Db.Count(Marcado, otro));

            // A quantity that is no number fails after the first transfer was saved, and the transaction keeps none of them.
            EnElLog("Proyecto: MeldeVio - Clase: Translado - Método: InsertTranslado - Error: %", () => servicio.InsertarTransalado(new List<TransladoMercanciaModel> { Traslado(otro, factura.ToString(), destino, usuario, "4", "30"), Traslado(otro, factura.ToString(), destino, usuario, "x", "30") }));
            // The counts are unchanged at 3 transfers and 30 returns, even though the failed
            // batch's first item had a total of 30.
            Assert.Equal(3, Db.Count("select count(*) from tbl_vtn_trasladomercancia where idusuariomovil = @p0", usuario));
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_factura where id = @p0 and totaldevoluciones = 30", factura));
        }

        [Fact]
        public void ChequeServiceGuardaElCheque()
        {
            // A random payment id below 10^12.
            long pago = Db.Count("select floor(random() * 1000000000000)::bigint");
            var cheque = new ChequeModel { IdPago = pago, Numero = "C1", IdBanco = 7, Valor = 300.5, Fecha = new DateTime(2026, 12, 20) };
            Assert.True(new ChequeService().InsertarChequeService(cheque));
            // 300.5 is exact as a double, so comparing it with the SQL literal holds.
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_cheque where idpago = @p0 and numero = 'C1' and idbanco = 7 and valor = 300.5 and fecha = '2026-12-20'", pago));
            Assert.False(new ChequeService().InsertarChequeService(null));
            // Saving the same cheque a second time must return false and add one error row.
            EnElLog("Proyecto: MeldeVio - Clase: Cheque - Método: InsertCheque - Error: %", () => new ChequeService().InsertarChequeService(cheque));
        }
    }
}
