/*
 * Calls the catalogue services from SyraTra.BLL directly, with no HTTP, and checks their results
 * against the tbl_vtn_ tables and the log table. Each CRUD test inserts two records and reads one
 * back through the list overload without arguments. It then looks it up by id, updates it, checks
 * the column in the database, deletes it, and confirms the second record survives. The remaining
 * tests pass null or empty arguments, unknown ids, missing rows and duplicate keys. These calls
 * must return null or false, and most must add exactly one row to tbl_vtn_ralrovex.
 */
using System;
using System.Linq;
using SyraTra;
using SyraTra.BLL;
using SyraTra.Model;
using Xunit;

namespace Tests
{
    /// <summary>B1: the sales-structure catalogues as the admin site calls their services.</summary>
    public class EstructuraTests
    {
        private const string Log = "select count(*) from tbl_vtn_ralrovex where mensajeerror like @p0";

        [Fact]
        public void OrganizacionVentaServiceInsertaListaActualizaYBorra()
        {
            var servicio = new OrganizacionVentaService();
            string id = Db.Unique(), otro = Db.Unique();
            // Insert returns true once the row is written.
            Assert.True(servicio.InsertarOrganizacionVentaService(new OrganizacionVentaModel { IdOrganizacionVentas = id, OrganizacionVentas = "Norte" }));
            Assert.True(servicio.InsertarOrganizacionVentaService(new OrganizacionVentaModel { IdOrganizacionVentas = otro, OrganizacionVentas = "Centro" }));
            // Single throws if the id appears zero times or more than once, so the full list must
            // hold exactly one row for it.
            Assert.Equal("Norte", servicio.ObtenerListaOrganizacionVentaService().Single(o => o.IdOrganizacionVentas == id).OrganizacionVentas);
            Assert.True(servicio.UpdateOrganizacionVentaService(new OrganizacionVentaModel { IdOrganizacionVentas = id, OrganizacionVentas = "Sur" }));
            // The overload taking an id returns one model, or null when nothing matches.
            Assert.Equal("Sur", servicio.ObtenerListaOrganizacionVentaService(id).OrganizacionVentas);
            Assert.Equal("Sur", Db.Scalar("select organizacionventas from tbl_vtn_organizacionventas where idorganizacionventas = @p0", id));
            // Delete needs only the id set on the model.
            Assert.True(servicio.DeleteOrganizacionVentaService(new OrganizacionVentaModel { IdOrganizacionVentas = id }));
            // After the delete, the lookup by id gives null.
            Assert.Null(servicio.ObtenerListaOrganizacionVentaService(id));
            // The second record survives, so the delete removed only the matching id.
            Assert.Equal("Centro", servicio.ObtenerListaOrganizacionVentaService(otro).OrganizacionVentas);
        }

        [Fact]
        public void OficinaVentaServiceInsertaListaActualizaYBorra()
        {
            var servicio = new OficinaVentaService();
            string id = Db.Unique(), otro = Db.Unique();
            // The accented name round-trips unchanged through insert and list.
            Assert.True(servicio.InsertarOficinaVentaService(new OficinaVentaModel { IdOficinaVentas = id, OficinaVentas = "Bogotá" }));
            Assert.True(servicio.InsertarOficinaVentaService(new OficinaVentaModel { IdOficinaVentas = otro, OficinaVentas = "Cali" }));
            Assert.Equal("Bogotá", servicio.ObtenerListaOficinaVentaService().Single(o => o.IdOficinaVentas == id).OficinaVentas);
            Assert.True(servicio.UpdateOficinaVentaService(new OficinaVentaModel { IdOficinaVentas = id, OficinaVentas = "Medellín" }));
            Assert.Equal("Medellín", servicio.ObtenerListaOficinaVentaService(id).OficinaVentas);
            // Reading the column directly confirms the update reached the table.
            Assert.Equal("Medellín", Db.Scalar("select oficinaventas from tbl_vtn_oficinaventas where idoficinaventas = @p0", id));
            Assert.True(servicio.DeleteOficinaVentaService(new OficinaVentaModel { IdOficinaVentas = id }));
            Assert.Null(servicio.ObtenerListaOficinaVentaService(id));
            Assert.Equal("Cali", servicio.ObtenerListaOficinaVentaService(otro).OficinaVentas);
        }

        [Fact]
        public void CanalDistribucionServiceInsertaListaActualizaYBorra()
        {
            var servicio = new CanalDistribucionService();
            string id = Db.Unique(), otro = Db.Unique();
            // The same insert, list, update, delete sequence as above, for the distribution
            // channel catalogue.
            Assert.True(servicio.InsertarCanalDistribucionService(new CanalDistribucionModel { IdCanalDistribucion = id, CanalDistribucion = "Tiendas" }));
            Assert.True(servicio.InsertarCanalDistribucionService(new CanalDistribucionModel { IdCanalDistribucion = otro, CanalDistribucion = "Voceadores" }));
            Assert.Equal("Tiendas", servicio.ObtenerListaCanalDistribucionService().Single(c => c.IdCanalDistribucion == id).CanalDistribucion);
            Assert.True(servicio.UpdateCanalDistribucionService(new CanalDistribucionModel { IdCanalDistribucion = id, CanalDistribucion = "Almacenes" }));
            Assert.Equal("Almacenes", servicio.ObtenerListaCanalDistribucionService(id).CanalDistribucion);
            Assert.Equal("Almacenes", Db.Scalar("select canaldistribucion from tbl_vtn_canaldistribucion where idcanaldistribucion = @p0", id));
            Assert.True(servicio.DeleteCanalDistribucionService(new CanalDistribucionModel { IdCanalDistribucion = id }));
            // After the delete the lookup gives null; the other channel is still found below.
            Assert.Null(servicio.ObtenerListaCanalDistribucionService(id));
            Assert.Equal("Voceadores", servicio.ObtenerListaCanalDistribucionService(otro).CanalDistribucion);
        }

        [Fact]
        public void CentroDistribucionServiceInsertaListaActualizaYBorra()
        {
            var servicio = new CentroDistribucionService();
            string id = Db.Unique(), otro = Db.Unique();
            // The same sequence, for the distribution centre catalogue.
            Assert.True(servicio.InsertarCentroDistribucionService(new CentroDistribucionModel { IdCentroDistribucion = id, CentroDistribucion = "Fontibón" }));
            Assert.True(servicio.InsertarCentroDistribucionService(new CentroDistribucionModel { IdCentroDistribucion = otro, CentroDistribucion = "Soacha" }));
            Assert.Equal("Fontibón", servicio.ObtenerListaCentroDistribucionService().Single(c => c.IdCentroDistribucion == id).CentroDistribucion);
            Assert.True(servicio.UpdateCentroDistribucionService(new CentroDistribucionModel { IdCentroDistribucion = id, CentroDistribucion = "Funza" }));
            Assert.Equal("Funza", servicio.ObtenerListaCentroDistribucionService(id).CentroDistribucion);
            Assert.Equal("Funza", Db.Scalar("select centrodistribucion from tbl_vtn_centrodistribucion where idcentrodistribucion = @p0", id));
            Assert.True(servicio.DeleteCentroDistribucionService(new CentroDistribucionModel { IdCentroDistribucion = id }));
            Assert.Null(servicio.ObtenerListaCentroDistribucionService(id));
            Assert.Equal("Soacha", servicio.ObtenerListaCentroDistribucionService(otro).CentroDistribucion);
        }

        [Fact]
        public void GrupoClienteServiceInsertaListaActualizaYBorra()
        {
            var servicio = new GrupoClienteService();
            string id = Db.Unique(), otro = Db.Unique();
            // The same sequence, for the customer group catalogue, which is also used below for
            // the duplicate-key case.
            Assert.True(servicio.InsertarGrupoClienteService(new GrupoClienteModel { IdGrupoClientes = id, GrupoClientes = "Tenderos" }));
            Assert.True(servicio.InsertarGrupoClienteService(new GrupoClienteModel { IdGrupoClientes = otro, GrupoClientes = "Kioscos" }));
            Assert.Equal("Tenderos", servicio.ObtenerListaGrupoClienteService().Single(g => g.IdGrupoClientes == id).GrupoClientes);
            Assert.True(servicio.UpdateGrupoClienteService(new GrupoClienteModel { IdGrupoClientes = id, GrupoClientes = "Droguerías" }));
            Assert.Equal("Droguerías", servicio.ObtenerListaGrupoClienteService(id).GrupoClientes);
            Assert.Equal("Droguerías", Db.Scalar("select grupoclientes from tbl_vtn_grupoclientes where idgrupoclientes = @p0", id));
            Assert.True(servicio.DeleteGrupoClienteService(new GrupoClienteModel { IdGrupoClientes = id }));
            Assert.Null(servicio.ObtenerListaGrupoClienteService(id));
            Assert.Equal("Kioscos", servicio.ObtenerListaGrupoClienteService(otro).GrupoClientes);
        }

        [Fact]
        public void GrupoVendedorServiceListaYObtiene()
        {
            var servicio = new GrupoVendedorService();
            string id = Db.Unique(), otro = Db.Unique();
            // No insert method is used for vendor groups. Rows go in through SQL without a column
            // list, so values follow the table's column order of id then name.
            Db.Scalar("insert into tbl_vtn_grupovendedor values (@p0, 'Ruta norte'), (@p1, 'Ruta sur')", id, otro);
            // The list is fetched once, and both seeded groups must appear in it exactly once.
            var lista = servicio.ObtenerListaGrupoVendedorService();
            Assert.Equal("Ruta norte", lista.Single(g => g.IdGrupoVendedor == id).GrupoVendedor);
            Assert.Equal("Ruta sur", lista.Single(g => g.IdGrupoVendedor == otro).GrupoVendedor);
            Assert.Equal("Ruta sur", servicio.ObtenerListaGrupoVendedorService(otro).GrupoVendedor);
        }

        [Fact]
        public void SinArgumentosLeenNullYEscribenFalse()
        {
            // null and the empty string are each passed as the id to every lookup.
            foreach (string vacio in new[] { null, "" })
            {
                Assert.Null(new OrganizacionVentaService().ObtenerListaOrganizacionVentaService(vacio));
                Assert.Null(new OficinaVentaService().ObtenerListaOficinaVentaService(vacio));
                Assert.Null(new CanalDistribucionService().ObtenerListaCanalDistribucionService(vacio));
                Assert.Null(new CentroDistribucionService().ObtenerListaCentroDistribucionService(vacio));
                Assert.Null(new GrupoClienteService().ObtenerListaGrupoClienteService(vacio));
                Assert.Null(new GrupoVendedorService().ObtenerListaGrupoVendedorService(vacio));
            }
            // Because || short-circuits, any call returning true stops the rest and fails the
            // assertion. The line passes only when insert, update and delete each return false for
            // a null model.
            Assert.False(new OrganizacionVentaService().InsertarOrganizacionVentaService(null) || new OrganizacionVentaService().UpdateOrganizacionVentaService(null) || new OrganizacionVentaService().DeleteOrganizacionVentaService(null));
            Assert.False(new OficinaVentaService().InsertarOficinaVentaService(null) || new OficinaVentaService().UpdateOficinaVentaService(null) || new OficinaVentaService().DeleteOficinaVentaService(null));
            Assert.False(new CanalDistribucionService().InsertarCanalDistribucionService(null) || new CanalDistribucionService().UpdateCanalDistribucionService(null) || new CanalDistribucionService().DeleteCanalDistribucionService(null));
            Assert.False(new CentroDistribucionService().InsertarCentroDistribucionService(null) || new CentroDistribucionService().UpdateCentroDistribucionService(null) || new CentroDistribucionService().DeleteCentroDistribucionService(null));
            Assert.False(new GrupoClienteService().InsertarGrupoClienteService(null) || new GrupoClienteService().UpdateGrupoClienteService(null) || new GrupoClienteService().DeleteGrupoClienteService(null));
        }

        [Fact]
        public void IdDesconocidoDaNullYQuedaEnElLog()
        {
            string id = Db.Unique();
            Assert.Null(new OrganizacionVentaService().ObtenerListaOrganizacionVentaService(id));
            Assert.Null(new OficinaVentaService().ObtenerListaOficinaVentaService(id));
            Assert.Null(new CanalDistribucionService().ObtenerListaCanalDistribucionService(id));
            Assert.Null(new CentroDistribucionService().ObtenerListaCentroDistribucionService(id));
            Assert.Null(new GrupoClienteService().ObtenerListaGrupoClienteService(id));
            Assert.Null(new GrupoVendedorService().ObtenerListaGrupoVendedorService(id));
            // The % stands in for each table name; six lookups of an unseen id must leave exactly
            // six matching log rows.
            Assert.Equal(6, Db.Count(Log, "No se encuentran registro en la tabla % para el id: " + id));
        }

        [Fact]
        public void EscriturasFallidasDanFalseYQuedanEnElLog()
        {
            // Each entry pairs the class and method fragment expected in the log with a write
            // against an id that was never inserted.
            var escrituras = new (string metodo, Func<string, bool> escribir)[]
            {
                ("Clase: OrganizacionVenta - Método: UpdateOrganizacionVenta", id => new OrganizacionVentaService().UpdateOrganizacionVentaService(new OrganizacionVentaModel { IdOrganizacionVentas = id })),
                ("Clase: OficinaVenta - Método: DeleteOficinaVenta", id => new OficinaVentaService().DeleteOficinaVentaService(new OficinaVentaModel { IdOficinaVentas = id })),
                ("Clase: CanalDistribucion - Método: UpdateCanalDistribucion", id => new CanalDistribucionService().UpdateCanalDistribucionService(new CanalDistribucionModel { IdCanalDistribucion = id })),
                ("Clase: CanalDistribucion - Método: DeleteCentroDistribucion", id => new CentroDistribucionService().DeleteCentroDistribucionService(new CentroDistribucionModel { IdCentroDistribucion = id })),
                ("Clase: GrupoClientes - Método: UpdateGrupoClientes", id => new GrupoClienteService().UpdateGrupoClienteService(new GrupoClienteModel { IdGrupoClientes = id })),
            };
            foreach (var e in escrituras)
            {
                // The pattern fixes everything up to "Error: " and lets % absorb the database
                // message that follows.
                string patron = "Proyecto: MeldeVio - " + e.metodo + " - Error: %";
                long antes = Db.Count(Log, patron);
                // The id was never inserted, so the update or delete touches no row and returns
                // false.
                Assert.False(e.escribir(Db.Unique()));
                // Exactly one log row is added for each failed write.
                Assert.Equal(antes + 1, Db.Count(Log, patron));
            }

            // %duplicate key% matches the text PostgreSQL gives for a unique-key violation.
            string repetido = Db.Unique(), insert = "Proyecto: MeldeVio - Clase: GrupoClientes - Método: InsertGrupoClientes - Error: %duplicate key%";
            Assert.True(new GrupoClienteService().InsertarGrupoClienteService(new GrupoClienteModel { IdGrupoClientes = repetido, GrupoClientes = "A" }));
            long duplicados = Db.Count(Log, insert);
            // A second insert with the same id returns false instead of overwriting the first.
            Assert.False(new GrupoClienteService().InsertarGrupoClienteService(new GrupoClienteModel { IdGrupoClientes = repetido, GrupoClientes = "B" }));
            Assert.Equal(duplicados + 1, Db.Count(Log, insert));
            // The first value is kept after the failed duplicate insert.
            Assert.Equal("A", new GrupoClienteService().ObtenerListaGrupoClienteService(repetido).GrupoClientes);
        }
    }
}
