/*
 * Runs the catalogue services for sales zones, warehouses, day types, payment responsibles and
 * print records straight against the database, then checks their return values and the rows they
 * leave. Each test builds its rows from its own keys and narrows every listing to them, so rows
 * from other tests or earlier runs don't disturb the asserts. Success tests go through insert,
 * list, lookup by id, update and delete. Failure tests pass null, empty, duplicate or unknown
 * keys, expect false or null, and then look for the matching message in the error table
 * tbl_vtn_ralrovex through Log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyraTra.BLL;
using SyraTra.Model;
using Xunit;

namespace Tests
{
    /// <summary>The admin site's calls of the catalogue services (B1, B2), made on the services directly.</summary>
    public class CatalogoTests
    {
        /// <summary>
        /// Counts error rows whose mensajeerror matches the LIKE pattern and whose fecha is at or
        /// after desde; with no desde the bound is DateTime.MinValue, so every row ever written
        /// counts. In LIKE, % matches any run of characters and _ matches any single one, so a name
        /// such as tbl_vtn_almacen_pkey matches a little loosely.
        /// </summary>
        private static long Log(string mensaje, DateTime? desde = null)
        {
            return Db.Count("select count(*) from tbl_vtn_ralrovex where mensajeerror like @p0 and fecha >= @p1", mensaje, desde ?? DateTime.MinValue);
        }

        /// <summary>
        /// floor(random() * 2e9) stays below int.MaxValue (2147483647), so the cast can't overflow;
        /// a clash with an existing day type is unlikely but not ruled out.
        /// </summary>
        private static int IdTipoDia()
        {
            return (int)Db.Count("select floor(random() * 2e9)::int");
        }

        [Fact]
        public void ZonaVentaListaYBuscaPorId()
        {
            string id = Db.Unique(), otra = Db.Unique();
            // Positional insert: the first column takes the id and the second the zone name.
            Db.Scalar("insert into tbl_vtn_zonaventas values (@p0, 'Norte'), (@p1, 'Sur')", id, otra);
            var servicio = new ZonaVentaService();

            // The full listing also holds zones from other tests and its order isn't asserted, so
            // it is filtered to the two new ids and sorted by name.
            var lista = servicio.ObtenerListZonaVentaService().Where(z => z.IdZonaVenta == id || z.IdZonaVenta == otra).OrderBy(z => z.ZonaVenta);
            Assert.Equal(new[] { "Norte", "Sur" }, lista.Select(z => z.ZonaVenta));
            Assert.Equal("Sur", servicio.ObtenerListZonaVentaService(otra).ZonaVenta);
        }

        [Fact]
        public void ZonaVentaSinIdODesconocidaDaNull()
        {
            string id = Db.Unique();
            var servicio = new ZonaVentaService();
            // Empty and null ids both give null. Only the unknown id must leave exactly one
            // not-found row naming it, which holds because the id is new to this run.
            Assert.Null(servicio.ObtenerListZonaVentaService(""));
            Assert.Null(servicio.ObtenerListZonaVentaService(null));
            Assert.Null(servicio.ObtenerListZonaVentaService(id));
            Assert.Equal(1, Log("No se encuentran registro en la tabla Zona Ventas para el id: " + id));
        }

        [Fact]
        public void AlmacenInsertaFiltraActualizaYBorra()
        {
            string centro = Db.Unique(), a = Db.Unique(), b = Db.Unique();
            var servicio = new AlmacenService();
            // Both warehouses share one new distribution centre, so the per-centre listing below
            // must return exactly these two.
            Assert.True(servicio.InsertarAlmacenService(new AlmacenModel { IdAlmacen = a, IdCentroDistribucion = centro, Almacen = "Bodega A", Responsable = "Ana" }));
            Assert.True(servicio.InsertarAlmacenService(new AlmacenModel { IdAlmacen = b, IdCentroDistribucion = centro, Almacen = "Bodega B", Responsable = "Luis" }));

            // Projecting to name plus responsible and then sorting makes the comparison
            // independent of the order the service returns.
            Assert.Equal(new[] { "Bodega A Ana", "Bodega B Luis" }, servicio.ObtenerListaAlmacenPorCentroService(centro).Select(x => x.Almacen + " " + x.Responsable).OrderBy(x => x));
            Assert.Equal(2, servicio.ObtenerListaAlmacenService().Count(x => x.IdCentroDistribucion == centro));

            // The update model leaves out Responsable, and the read-back finds it null: the update
            // writes every field of the model, not only the ones that were set.
            Assert.True(servicio.UpdateAlmacenService(new AlmacenModel { IdAlmacen = a, IdCentroDistribucion = centro, Almacen = "Bodega Central" }));
            var leido = servicio.ObtenerListaAlmacenService(a);
            Assert.Equal("Bodega Central", leido.Almacen);
            Assert.Null(leido.Responsable);

            // Delete needs only the key. The raw count shows the row is gone from the table
            // itself, not just missing from the service lookup.
            Assert.True(servicio.DeleteAlmacenService(new AlmacenModel { IdAlmacen = b }));
            Assert.Null(servicio.ObtenerListaAlmacenService(b));
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_almacen where idalmacen = @p0", b));
        }

        [Fact]
        public void AlmacenFallasDanFalseONullYSeRegistran()
        {
            string id = Db.Unique(), otro = Db.Unique(), centro = Db.Unique();
            // Set one second back so that log rows stamped within this same second still pass the
            // fecha bound in Log.
            DateTime antes = DateTime.Now.AddSeconds(-1);
            var servicio = new AlmacenService();
            // Null models make insert, update and delete return false, and an empty id makes the
            // lookup return null; none of these calls is checked against the log.
            Assert.False(servicio.InsertarAlmacenService(null));
            Assert.False(servicio.UpdateAlmacenService(null));
            Assert.False(servicio.DeleteAlmacenService(null));
            Assert.Null(servicio.ObtenerListaAlmacenService(""));
            Assert.Empty(servicio.ObtenerListaAlmacenPorCentroService(centro));

            // Stored with no IdCentroDistribucion, and the listing for a null centre returns it,
            // so a null centre matches rows that have none.
            Assert.True(servicio.InsertarAlmacenService(new AlmacenModel { IdAlmacen = id, Almacen = "Sin centro" }));
            Assert.Contains(servicio.ObtenerListaAlmacenPorCentroService(null), x => x.IdAlmacen == id);
            // Inserting the same key again returns false and keeps the first name; the key
            // violation is logged and is checked below with the primary-key pattern.
            Assert.False(servicio.InsertarAlmacenService(new AlmacenModel { IdAlmacen = id, Almacen = "Repetido" }));
            Assert.Equal("Sin centro", Db.Scalar("select almacen from tbl_vtn_almacen where idalmacen = @p0", id));
            // otro was never inserted, so update and delete each affect zero rows and return
            // false, and their log text reports zero affected rows.
            Assert.False(servicio.UpdateAlmacenService(new AlmacenModel { IdAlmacen = otro }));
            Assert.False(servicio.DeleteAlmacenService(new AlmacenModel { IdAlmacen = otro }));
            Assert.Null(servicio.ObtenerListaAlmacenService(otro));

            // Only the lookup message is counted exactly, because it names otro. The other three
            // use >= 1 because their text names no key, so other tests can write the same message
            // inside the time bound.
            Assert.Equal(1, Log("No se encuentran registro en la tabla Almacen para el id: " + otro));
            Assert.True(Log("Proyecto: MeldeVio - Clase: Almacen - Método: InsertAlmacen - Error: %tbl_vtn_almacen_pkey%", antes) >= 1);
            Assert.True(Log("Proyecto: MeldeVio - Clase: Almacen - Método: UpdateAlmacen - Error: Store update, insert, or delete statement affected an unexpected number of rows (0)%", antes) >= 1);
            Assert.True(Log("Proyecto: MeldeVio - Clase: Almacen - Método: DeleteAlmacen - Error: Store update, insert, or delete statement affected an unexpected number of rows (0)%", antes) >= 1);
        }

        [Fact]
        public void TipoDiaInsertaActualizaYBorra()
        {
            int id = IdTipoDia();
            var servicio = new TipoDiaService();
            Assert.True(servicio.InsertarTipoDiaService(new TipoDiaModel { IdTipoDia = id, DeTipoDia = "Domingo" }));
            // Single on the full listing requires exactly one row with the random key.
            Assert.Equal("Domingo", servicio.ObtenerListaTipoDiaService().Single(t => t.IdTipoDia == id).DeTipoDia);

            Assert.True(servicio.UpdateTipoDiaService(new TipoDiaModel { IdTipoDia = id, DeTipoDia = "Festivo" }));
            // The id overload reads back the new description after the update.
            Assert.Equal("Festivo", servicio.ObtenerListaTipoDiaService(id).DeTipoDia);

            Assert.True(servicio.DeleteTipoDiaService(new TipoDiaModel { IdTipoDia = id }));
            Assert.Null(servicio.ObtenerListaTipoDiaService(id));
        }

        [Fact]
        public void TipoDiaFallasDanFalseONullYSeRegistran()
        {
            int id = IdTipoDia(), otro = IdTipoDia();
            DateTime antes = DateTime.Now.AddSeconds(-1);
            var servicio = new TipoDiaService();
            // Key 0 gives null; unlike the unknown otro below, it isn't checked against the log.
            Assert.Null(servicio.ObtenerListaTipoDiaService(0));
            Assert.False(servicio.InsertarTipoDiaService(null));
            Assert.False(servicio.UpdateTipoDiaService(null));
            Assert.False(servicio.DeleteTipoDiaService(null));

            Assert.True(servicio.InsertarTipoDiaService(new TipoDiaModel { IdTipoDia = id, DeTipoDia = "Lunes" }));
            // A second insert on the same key returns false and keeps the first description; the
            // failure is logged with the tbl_vtn_tipodia_pkey pattern.
            Assert.False(servicio.InsertarTipoDiaService(new TipoDiaModel { IdTipoDia = id, DeTipoDia = "Martes" }));
            Assert.Equal("Lunes", servicio.ObtenerListaTipoDiaService(id).DeTipoDia);
            // For the unknown key otro, delete affects zero rows and returns false, and the later
            // lookup writes exactly one not-found row naming it.
            Assert.False(servicio.DeleteTipoDiaService(new TipoDiaModel { IdTipoDia = otro }));
            Assert.Null(servicio.ObtenerListaTipoDiaService(otro));

            Assert.True(Log("Proyecto: MeldeVio - Clase: TipoDia - Método: InsertTipoDia - Error: %tbl_vtn_tipodia_pkey%", antes) >= 1);
            Assert.True(Log("Proyecto: MeldeVio - Clase: TipoDia - Método: DeleteTipoDia - Error: Store update, insert, or delete statement affected an unexpected number of rows (0)%", antes) >= 1);
            Assert.Equal(1, Log("No se encuentran registro en la tabla TipoDia para el id: " + otro));
        }

        [Fact]
        public void ResponsablePagoInsertaActualizaYBorra()
        {
            string id = Db.Unique(), otro = Db.Unique();
            var servicio = new ResponsablePagoService();
            // Only the first responsible gets a distribution channel, so the lookup can show it
            // set and the later update can show it cleared.
            Assert.True(servicio.InsertarResponsablePagoService(new ResponsablePagoModel { ResponsablePago = id, NombreResponsablePago = "Tienda Uno", IdZonaVenta = "Z1", IdCanalDistribucion = "C1" }));
            Assert.True(servicio.InsertarResponsablePagoService(new ResponsablePagoModel { ResponsablePago = otro, NombreResponsablePago = "Tienda Dos", IdZonaVenta = "Z2" }));

            // The list carries the code and the name only; the lookup by id maps every field.
            var lista = servicio.ObtenerListaResponsablePagoService().Where(r => r.ResponsablePago == id || r.ResponsablePago == otro).OrderBy(r => r.NombreResponsablePago).ToList();
            Assert.Equal(new[] { "Tienda Dos", "Tienda Uno" }, lista.Select(r => r.NombreResponsablePago));
            Assert.All(lista, r => Assert.Null(r.IdZonaVenta));
            var leido = servicio.ObtenerListaResponsablePagoService(id);
            Assert.Equal("Z1 C1", leido.IdZonaVenta + " " + leido.IdCanalDistribucion);

            // The update model has no IdCanalDistribucion and the read-back finds it null, because
            // the update writes the whole model; the ?? "-" in the assert turns that null into
            // visible text.
            Assert.True(servicio.UpdateResponsablePagoService(new ResponsablePagoModel { ResponsablePago = id, NombreResponsablePago = "Tienda Uno Sur", IdZonaVenta = "Z3" }));
            leido = servicio.ObtenerListaResponsablePagoService(id);
            Assert.Equal("Tienda Uno Sur Z3 -", leido.NombreResponsablePago + " " + leido.IdZonaVenta + " " + (leido.IdCanalDistribucion ?? "-"));

            Assert.True(servicio.DeleteResponsablePagoService(new ResponsablePagoModel { ResponsablePago = otro }));
            Assert.Null(servicio.ObtenerListaResponsablePagoService(otro));
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_responsablepago where responsablepago = @p0", otro));
        }

        [Fact]
        public void ResponsablePagoFallasDanFalseONullYSeRegistran()
        {
            string id = Db.Unique();
            DateTime antes = DateTime.Now.AddSeconds(-1);
            var servicio = new ResponsablePagoService();
            Assert.Null(servicio.ObtenerListaResponsablePagoService(""));
            Assert.False(servicio.InsertarResponsablePagoService(null));
            Assert.False(servicio.UpdateResponsablePagoService(null));
            Assert.False(servicio.DeleteResponsablePagoService(null));
            // Updating a key that was never inserted fails with zero affected rows, and inserting
            // without ResponsablePago fails validation; the raw count below finds no row from
            // either call.
            Assert.False(servicio.UpdateResponsablePagoService(new ResponsablePagoModel { ResponsablePago = id, NombreResponsablePago = "Nadie" }));
            Assert.False(servicio.InsertarResponsablePagoService(new ResponsablePagoModel { NombreResponsablePago = "Sin codigo " + id }));
            Assert.Null(servicio.ObtenerListaResponsablePagoService(id));

            // Both columns are checked, so neither the key of the failed update nor the name of
            // the insert without a key may exist.
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_responsablepago where responsablepago = @p0 or nombreresponsablepago = @p1", id, "Sin codigo " + id));
            Assert.True(Log("Proyecto: MeldeVio - Clase: ResponsablePago - Método: UpdateResponsablePago - Error: Store update, insert, or delete statement affected an unexpected number of rows (0)%", antes) >= 1);
            Assert.True(Log("Proyecto: MeldeVio - Clase: ResponsablePago - Método: InsertResponsablePago - Error: Validation failed%", antes) >= 1);
            // Exactly one, because this run's id is new and only one lookup used it.
            Assert.Equal(1, Log("No se encuentran registro en la tabla Responsable Pago para el id: " + id));
        }

        [Fact]
        public void SoporteImpresionGuardaElLoteConLaFechaDelServidor()
        {
            string cliente = Db.Unique();
            DateTime antes = DateTime.Now.AddSeconds(-1);
            var servicio = new SoporteImpresionService();
            // In this two-item batch the first item carries an old Fecha and the second none. Both
            // must come back with a Fecha at or after antes, so the service stamps its own current
            // time on every item.
            Assert.True(servicio.InsertarSoporteImpresion(new List<SoporteImpresionModel>
            {
                new SoporteImpresionModel { Usuario = "u1", Cliente = cliente, Impresion = "Factura", Fecha = new DateTime(2001, 1, 1) },
                new SoporteImpresionModel { Usuario = "u2", Cliente = cliente, Impresion = "Recibo" }
            }));

            // Passing null lists every print record; narrowing to this client and sorting by
            // Usuario puts the Recibo row at lista[1].
            var lista = servicio.ObtenerListSoporteImpresionService(null).Where(s => s.Cliente == cliente).OrderBy(s => s.Usuario).ToList();
            Assert.Equal(new[] { "u1 Factura", "u2 Recibo" }, lista.Select(s => s.Usuario + " " + s.Impresion));
            Assert.All(lista, s => Assert.True(s.Fecha >= antes));
            // The id overload finds one record by the Id the listing returned.
            Assert.Equal("Recibo", servicio.ObtenerListSoporteImpresionService(lista[1].Id).Impresion);
        }

        [Fact]
        public void SoporteImpresionSinLoteOIdDaFalseONull()
        {
            var servicio = new SoporteImpresionService();
            // The largest id plus 1000 is above every stored id, so the lookup must miss; coalesce
            // turns an empty table into 1000.
            int siguiente = (int)Db.Count("select coalesce(max(id), 0) + 1000 from tbl_vtn_soporteimpresion");
            // A null batch returns false, while an empty batch returns true.
            Assert.False(servicio.InsertarSoporteImpresion(null));
            Assert.True(servicio.InsertarSoporteImpresion(new List<SoporteImpresionModel>()));
            Assert.Null(servicio.ObtenerListSoporteImpresionService(0));
            // siguiente depends only on the current largest id and can repeat across runs. Taking
            // antes here, and passing it to Log, keeps older not-found rows with the same number
            // out of the exact count.
            DateTime antes = DateTime.Now.AddSeconds(-1);
            Assert.Null(servicio.ObtenerListSoporteImpresionService(siguiente));
            Assert.Equal(1, Log("No se encuentran registro en la tabla Soporte Impresion para el id: " + siguiente, antes));
        }
    }
}
