/*
 * Exercises the mobile payment API end to end. Each test creates a fresh seller through Db and
 * posts a JSON batch to an Api route as that seller through Post. It then checks the answer's
 * Error and MensajeError fields and reads the resulting rows back with Db.Scalar and Db.Count.
 * Success cases check that every item of a batch is stored, with its string fields turned into
 * numbers and its server-side flags set. Failure cases check that one bad item fails the whole
 * batch and leaves no rows. Db.NuevoVendedor and Db.Unique keep each test's rows apart, so the
 * tests can share one database.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class PagoTests
    {
        /// <summary>
        /// Posts body to the route with a client built for the given cedula, so the request runs as
        /// that seller, and returns the parsed JSON answer.
        /// </summary>
        private static async Task<JObject> Post(string cedula, string ruta, object body)
        {
            return await Db.Post(Db.Client(cedula), ruta, body);
        }

        /// <summary>
        /// Builds one SetPago item with cash 1000 and payment 5000.5 sent as strings, so assertions
        /// can filter on efectivo = 1000 and valorabono = 5000.5. A null idFactura gives a payment
        /// with no invoice, and a null list exercises the missing-list error.
        /// </summary>
        private static object Pago(string cliente, string idFactura, object[] cheques, object[] consignaciones)
        {
            return new
            {
                IdFactura = idFactura, IdRedotacion = "", Factura = "F-1", Efectivo = "1000", ValorAbono = "5000.5", IdCliente = cliente,
                FechaRecepcionMovil = "2026-12-14 08:10", FechaInicioMovil = "2026-12-14 08:00", FechaFinMovil = "2026-12-14 08:05",
                Latitud = "4.6", Longitud = "-74.1", IdUsuarioMovil = "800123", IdZonaVenta = "Z1", ListaCheque = cheques, ListaConsignacion = consignaciones
            };
        }

        [Fact]
        public async Task SetConsecutivoGuardaElNumeroDeCadaVendedor()
        {
            // Two sellers let one request update a user other than the caller; the tests address
            // each seller's user as "u" followed by its cedula.
            string a = Db.NuevoVendedor(), b = Db.NuevoVendedor();
            var answer = await Post(a, "Api/SetConsecutivo", new[] { new { Usuario = "u" + a, Contiguo = "15" }, new { Usuario = "u" + b, Contiguo = "27" } });

            Assert.False((bool)answer["Error"]);
            // The string "15" comes back from consecutivo as the double 15.0, so the server stores
            // it as a number.
            Assert.Equal(15.0, Db.Scalar("select consecutivo from tbl_vtn_usuariomovil where cedulausuario = @p0", a));
            Assert.Equal(27.0, Db.Scalar("select consecutivo from tbl_vtn_usuariomovil where cedulausuario = @p0", b));
        }

        [Fact]
        public async Task SetPagoConsignacionGuardaLasConsignaciones()
        {
            string cedula = Db.NuevoVendedor(), numero = Db.Unique();
            // Each consignment differs only in number suffix and account, and the second passes a
            // null idCuenta in the same batch.
            object Consignacion(string n, string cuenta) => new
            {
                Valor = "150000.5", NumeroConsignacion = n, IdSucursal = "S1", IdBanco = "7", idCuenta = cuenta,
                FechaConsignacion = "2026-12-14 08:00", idUsuarioMovil = cedula, Latitud = "4.6", Longitud = "-74.1"
            };
            var answer = await Post(cedula, "Api/setPagoConsignacion", new[] { Consignacion(numero + "a", "123"), Consignacion(numero + "b", null) });

            Assert.False((bool)answer["Error"]);
            // fechaenviadomovil is never sent in the request, so a non-null value shows the server
            // stamps it on every stored row.
            Assert.Equal(2, Db.Count("select count(*) from tbl_vtn_consignacion where idusuariomovil = @p0 and valor = 150000.5 and idbanco = 7 and fechaenviadomovil is not null", cedula));
            // The account string "123" is read back as the decimal 123m.
            Assert.Equal(123m, Db.Scalar("select idcuenta from tbl_vtn_consignacion where numeroconsignacion = @p0", numero + "a"));
        }

        [Fact]
        public async Task SetControlAsistenciaGuardaLaAsistencia()
        {
            string cedula = Db.NuevoVendedor();
            // Both items share the order and seller and differ only in Cedula, so the count below
            // expects two rows.
            object Asistencia(string c) => new
            {
                IdPedido = "77", Cedula = c, Nombre = "Luis", Apellido = "Paz", Asistencia = "S", Faltante = "2", Observacion = "ok",
                IdUsuarioMovil = cedula, Latitud = "4.6", Longitud = "-74.1", FechaInicioMovil = "2026-12-14 08:00", FechaFinMovil = "2026-12-14 08:05"
            };
            var answer = await Post(cedula, "Api/SetControlAsistencia", new[] { Asistencia("1"), Asistencia("2") });

            Assert.False((bool)answer["Error"]);
            // enviadoservidor and recibidomovil are not in the request; the server sets both flags
            // to true.
            Assert.Equal(2, Db.Count("select count(*) from tbl_vtn_controlasistencia where idusuariomovil = @p0 and idpedido = 77 and faltante = 2 and enviadoservidor and recibidomovil", cedula));
        }

        [Fact]
        public async Task SetPagoGuardaPagosChequesYConsignacionesYMarcaLaFactura()
        {
            string cedula = Db.NuevoVendedor(), cliente = Db.Unique();
            // A random bigint serves as a fresh invoice id; it is read through Db.Count only
            // because that returns a long.
            long factura = Db.Count("select floor(random() * 1000000000000)::bigint");
            // The invoice starts with recibidomovil false and enviadomovil true, so the final
            // assertion can see SetPago flip both flags.
            Db.Scalar("insert into tbl_vtn_factura (id, saldo, recibidomovil, enviadomovil) values (@p0, 100, false, true)", factura);
            // The batch holds a payment on the invoice with two cheques (300 and 400) and one
            // consignment with an empty idCuenta, plus a payment with no invoice and empty lists.
            var answer = await Post(cedula, "Api/SetPago", new[]
            {
                Pago(cliente, factura.ToString(), new object[] { new { Numero = "C1", IdBanco = "7", Valor = "300", Fecha = "2026-12-20" }, new { Numero = "C2", IdBanco = "8", Valor = "400", Fecha = "2026-12-21" } },
                    new object[] { new { Valor = "500", NumeroConsignacion = "N1", IdSucursal = "S1", IdBanco = "7", idCuenta = "" } }),
                Pago(cliente, null, new object[0], new object[0]),
            });

            Assert.False((bool)answer["Error"]);
            Assert.Equal(2, Db.Count("select count(*) from tbl_vtn_pagos where idcliente = @p0 and efectivo = 1000 and valorabono = 5000.5 and enviadoservidor and recibidomovil", cliente));
            // Only the invoice's payment has cheques, so the sum is 300 + 400 = 700.
            Assert.Equal(700, Db.Count("select sum(c.valor) from tbl_vtn_cheque c join tbl_vtn_pagos p on p.idpago = c.idpago where p.idcliente = @p0 and p.idfactura = @p1", cliente, factura));
            // The empty idCuenta string is stored as account 0.
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_consignacionpago c join tbl_vtn_pagos p on p.idpago = c.idpago where p.idcliente = @p0 and c.idcuenta = 0", cliente));
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_factura where id = @p0 and recibidomovil and not enviadomovil", factura));
        }

        [Fact]
        public async Task SetPasswordCambiaLaClave()
        {
            string cedula = Db.NuevoVendedor();
            // oldClave must equal Db.Clave, the password each new seller is created with.
            var answer = await Post(cedula, "Api/SetPassword", new { usuario = "u" + cedula, oldClave = Db.Clave, newClave = "nueva" });

            Assert.False((bool)answer["Error"]);
            Assert.Equal("nueva", Db.Scalar("select clave from tbl_vtn_usuariomovil where cedulausuario = @p0", cedula));
        }

        [Fact]
        public async Task SetConsecutivoConUnUsuarioDesconocidoNoGuardaNinguno()
        {
            string a = Db.NuevoVendedor();
            // The second item names a user that does not exist, and the first one is valid.
            var answer = await Post(a, "Api/SetConsecutivo", new[] { new { Usuario = "u" + a, Contiguo = "15" }, new { Usuario = "x" + Db.Unique(), Contiguo = "27" } });

            Assert.True((bool)answer["Error"]);
            // The valid first update is also not kept (consecutivo stays DBNull), so
            // SetConsecutivo applies the batch all or nothing.
            Assert.Equal(DBNull.Value, Db.Scalar("select consecutivo from tbl_vtn_usuariomovil where cedulausuario = @p0", a));
        }

        [Fact]
        public async Task FechasInvalidasNoGuardanNadaDelLote()
        {
            string cedula = Db.NuevoVendedor();
            object Consignacion(string fecha) => new { Valor = "10", IdBanco = "7", FechaConsignacion = fecha, idUsuarioMovil = cedula };
            // Each batch holds one parseable date and one that cannot be parsed.
            var consignacion = await Post(cedula, "Api/setPagoConsignacion", new[] { Consignacion("2026-12-14"), Consignacion("ayer") });
            object Asistencia(string fecha) => new { IdPedido = "77", Faltante = "0", IdUsuarioMovil = cedula, FechaInicioMovil = fecha, FechaFinMovil = "2026-12-14" };
            var asistencia = await Post(cedula, "Api/SetControlAsistencia", new[] { Asistencia("2026-12-14"), Asistencia("ayer") });

            Assert.True((bool)consignacion["Error"]);
            // Zero rows means the valid first consignment was also dropped.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_consignacion where idusuariomovil = @p0", cedula));
            Assert.True((bool)asistencia["Error"]);
            Assert.StartsWith("Error Exception: ", (string)asistencia["MensajeError"]);
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_controlasistencia where idusuariomovil = @p0", cedula));
        }

        [Fact]
        public async Task SetPagoInvalidoOSinListasRespondeErrorYNoGuarda()
        {
            string cedula = Db.NuevoVendedor(), cliente = Db.Unique();
            // Counts error-log rows naming SetPago with the zone validation message, taken before
            // and after the call so older rows do not matter.
            const string registro = "select count(*) from tbl_vtn_ralrovex where mensajeerror like '%Clase: PagoController - Método: SetPago - Error: %Ingrese un IdZonaVenta válido%'";
            long antes = Db.Count(registro);
            // The item has no client, a seven-character zone and an eleven-character Factura,
            // which the server rejects with the three messages checked below.
            var invalido = await Post(cedula, "Api/SetPago", new[] { new { FechaInicioMovil = "2026-12-14", FechaFinMovil = "2026-12-14", Latitud = "4.6", Longitud = "-74.1", IdUsuarioMovil = "800123", IdZonaVenta = "1234567", Factura = "12345678901" } });
            // ListaConsignacion is null while ListaCheque is empty.
            var sinListas = await Post(cedula, "Api/SetPago", new[] { Pago(cliente, null, new object[0], null) });

            Assert.True((bool)invalido["Error"]);
            foreach (string mensaje in new[] { "El Cliente es obligatorio", "Ingrese un IdZonaVenta válido", "Ingrese un Factura válido" })
                Assert.Contains(mensaje, (string)invalido["MensajeError"]);
            // Exactly one new log row shows the whole validation failure is logged once, with all
            // messages together.
            Assert.Equal(antes + 1, Db.Count(registro));
            Assert.True((bool)sinListas["Error"]);
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_pagos where idcliente = @p0", cliente));
        }

        [Fact]
        public async Task SetPasswordValidaYExigeLaClaveAnterior()
        {
            string cedula = Db.NuevoVendedor();
            // No usuario is sent, and newClave is 33 characters long.
            var invalido = await Post(cedula, "Api/SetPassword", new { oldClave = Db.Clave, newClave = new string('a', 33) });
            // The old password is wrong, so the update must not happen.
            var errada = await Post(cedula, "Api/SetPassword", new { usuario = "u" + cedula, oldClave = "otra", newClave = "nueva" });

            Assert.True((bool)invalido["Error"]);
            Assert.Contains("El usuario es obligatorio", (string)invalido["MensajeError"]);
            Assert.Contains("Ingrese un newClave válido", (string)invalido["MensajeError"]);
            Assert.True((bool)errada["Error"]);
            Assert.Equal("No se pudo realizar la actualizacion de la contraseña.", (string)errada["MensajeError"]);
            // Neither failed call changed the stored password.
            Assert.Equal(Db.Clave, Db.Scalar("select clave from tbl_vtn_usuariomovil where cedulausuario = @p0", cedula));
        }
    }
}
