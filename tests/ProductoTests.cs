/*
 * Calls the product and related service classes directly, without HTTP, and checks their results
 * against rows read with Db. Each entity gets a round trip of insert, list, update, read one and
 * delete. A second test per entity covers null, empty, unknown and duplicate input: the services
 * return false or null instead of throwing, and most such failures add one row to the
 * tbl_vtn_ralrovex error log. Logs counts those rows from a time taken with Ahora at the start of
 * the test, so older entries are ignored. Oficina and Oficinas create sales offices and read back
 * which ones are linked to a flash competition product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyraTra.BLL;
using SyraTra.Model;
using Xunit;

namespace Tests
{
    /// <summary>B2: the admin site's calls of the product and publication services.</summary>
    public class ProductoTests
    {
        /// <summary>
        /// The pattern goes through LIKE, so a trailing % matches whatever error detail follows the
        /// fixed prefix.
        /// </summary>
        private static long Logs(DateTime desde, string patron)
        {
            return Db.Count("select count(*) from tbl_vtn_ralrovex where fecha >= @p0 and mensajeerror like @p1", desde, patron);
        }

        /// <summary>
        /// Takes the time from the database server, so the lower bound used by Logs is on the
        /// database clock and not the test machine's.
        /// </summary>
        private static DateTime Ahora()
        {
            return (DateTime)Db.Scalar("select now()::timestamp");
        }

        private static string Oficina()
        {
            // Each office is named "Oficina " plus its id, so tests can check the name the service
            // reads back.
            string id = Db.Unique(8);
            Db.Scalar("insert into tbl_vtn_oficinaventas (idoficinaventas, oficinaventas) values (@p0, @p1)", id, "Oficina " + id);
            return id;
        }

        private static string Oficinas(int id)
        {
            // Returns the linked office ids joined with commas in sorted order, or null when the
            // product has none.
            return (string)Db.Scalar("select string_agg(idoficinaventas, ',' order by idoficinaventas) from tbl_vtn_produtoflashcompetenciaoficinaventas where id = @p0", id);
        }

        [Fact]
        public void ProductoServiceInsertaListaActualizaYBorra()
        {
            var service = new ProductoService();
            string id = Db.Unique();
            Assert.True(service.InsertarProductoService(new ProductoModel { IdProducto = id, IdPublicacion = "P1", IdSector = "S1", DeProducto = "Diario", Tarifalva = 1500.25m }));
            Assert.Equal("P1 S1 Diario 1500.25", Db.Scalar("select concat_ws(' ', idpublicacion, idsector, deproducto, tarifalva) from tbl_vtn_producto where idproducto = @p0", id));
            ProductoModel listado = service.ObtenerListaProductoService().Single(p => p.IdProducto == id);
            // The list does not fill IdPublicacion, and Tarifalva comes back as 0; only DeProducto
            // carries the stored value.
            Assert.Equal("Diario - 0", listado.DeProducto + " " + (listado.IdPublicacion ?? "-") + " " + listado.Tarifalva);

            // IdSector is left out of the update.
            Assert.True(service.UpdateProductoService(new ProductoModel { IdProducto = id, IdPublicacion = "P2", DeProducto = "Revista", Tarifalva = 900m }));
            ProductoModel leido = service.ObtenerListaProductoService(id);
            // The sector reads back as null, so the update overwrites it with the missing value.
            // The "0.##" format turns 900.00 into 900.
            Assert.Equal("P2 - Revista 900", leido.IdPublicacion + " " + (leido.IdSector ?? "-") + " " + leido.DeProducto + " " + leido.Tarifalva.ToString("0.##"));

            Assert.True(service.DeleteProductoService(new ProductoModel { IdProducto = id }));
            // After the delete, reading the single product gives null, not an exception.
            Assert.Null(service.ObtenerListaProductoService(id));
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_producto where idproducto = @p0", id));
        }

        [Fact]
        public void PublicacionServiceInsertaListaActualizaYBorra()
        {
            var service = new PublicacionService();
            string id = Db.Unique();
            Assert.True(service.InsertarPublicacionService(new PublicacionModel { IdPublicacion = id, DePublicacion = "El Diario" }));
            Assert.Equal("El Diario", service.ObtenerListaPublicacionService().Single(p => p.IdPublicacion == id).DePublicacion);

            Assert.True(service.UpdatePublicacionService(new PublicacionModel { IdPublicacion = id, DePublicacion = "La Revista" }));
            Assert.Equal("La Revista", service.ObtenerListaPublicacionService(id).DePublicacion);
            Assert.Equal("La Revista", Db.Scalar("select depublicacion from tbl_vtn_publicacion where idpublicacion = @p0", id));

            Assert.True(service.DeletePublicacionService(new PublicacionModel { IdPublicacion = id }));
            Assert.Null(service.ObtenerListaPublicacionService(id));
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_publicacion where idpublicacion = @p0", id));
        }

        [Fact]
        public void ProductoYPublicacionSinIdDesconocidosODuplicadosDanNullOFalseYRegistranElError()
        {
            DateTime antes = Ahora();
            var productos = new ProductoService();
            var publicaciones = new PublicacionService();
            string id = Db.Unique();
            // A null or empty id returns null straight away. An unknown id also returns null, but
            // it logs a "No se encuentran registro" message that names the table and id.
            Assert.Null(productos.ObtenerListaProductoService(null));
            Assert.Null(productos.ObtenerListaProductoService(""));
            Assert.Null(publicaciones.ObtenerListaPublicacionService(""));
            Assert.Null(productos.ObtenerListaProductoService(id));
            Assert.Null(publicaciones.ObtenerListaPublicacionService(id));
            Assert.Equal(1, Logs(antes, "No se encuentran registro en la tabla tbl_vtn_Producto para el id: " + id));
            Assert.Equal(1, Logs(antes, "No se encuentran registro en la tabla tbl_vtn_Publicacion para el id: " + id));

            // Null models make every write return false.
            Assert.False(productos.InsertarProductoService(null));
            Assert.False(productos.UpdateProductoService(null));
            Assert.False(productos.DeleteProductoService(null));
            Assert.False(publicaciones.InsertarPublicacionService(null));
            // Update and delete of an unknown id return false, and each logs once under the
            // data-layer class and method names checked below.
            Assert.False(productos.UpdateProductoService(new ProductoModel { IdProducto = id }));
            Assert.False(productos.DeleteProductoService(new ProductoModel { IdProducto = id }));
            Assert.False(publicaciones.UpdatePublicacionService(new PublicacionModel { IdPublicacion = id }));
            Assert.False(publicaciones.DeletePublicacionService(new PublicacionModel { IdPublicacion = id }));
            Assert.True(publicaciones.InsertarPublicacionService(new PublicacionModel { IdPublicacion = id, DePublicacion = "Uno" }));
            // A duplicate insert returns false and leaves the first row's text "Uno" in place.
            Assert.False(publicaciones.InsertarPublicacionService(new PublicacionModel { IdPublicacion = id, DePublicacion = "Dos" }));
            Assert.Equal("Uno", Db.Scalar("select depublicacion from tbl_vtn_publicacion where idpublicacion = @p0", id));
            // These log prefixes name the data-layer class and method (Producto, Publicacion)
            // rather than the service classes.
            Assert.Equal(1, Logs(antes, "Proyecto: MeldeVio - Clase: Producto - Método: UpdateProducto - Error: %"));
            Assert.Equal(1, Logs(antes, "Proyecto: MeldeVio - Clase: Producto - Método: DeleteProducto - Error: %"));
            Assert.Equal(1, Logs(antes, "Proyecto: MeldeVio - Clase: Publicacion - Método: UpdatePublicacion - Error: %"));
            Assert.Equal(1, Logs(antes, "Proyecto: MeldeVio - Clase: Publicacion - Método: DeletePublicacion - Error: %"));
            Assert.Equal(1, Logs(antes, "Proyecto: MeldeVio - Clase: Publicacion - Método: InsertPublicacion - Error: %"));
        }

        [Fact]
        public void ProductoFlashCompetenciaServiceInsertaConOficinasYLasReemplazaAlActualizar()
        {
            var service = new ProductoFlashCompetenciaService();
            // Three new offices and a unique product name; the name is how the listing finds the
            // inserted row, since its Id is generated.
            string o1 = Oficina(), o2 = Oficina(), o3 = Oficina(), nombre = "Flash " + Db.Unique();
            Assert.True(service.InsertarProductoFlashCompetenciaService(new ProductoFlashCompetenciaModel
            {
                NombreProducto = nombre, FechaInicio = new DateTime(2026, 12, 1), FechaFin = new DateTime(2026, 12, 31), Habilitado = true,
                ListOficinaVentas = new List<OficinaVentaModel> { new OficinaVentaModel { IdOficinaVentas = o1 }, new OficinaVentaModel { IdOficinaVentas = o2 } }
            }));
            ProductoFlashCompetenciaModel listado = service.ObtenerListaProductoFlashCompetenciaService().Single(p => p.NombreProducto == nombre);
            // Both offices given at insert are linked; the expected list is sorted ordinally to
            // match the query's order by.
            Assert.Equal(string.Join(",", new[] { o1, o2 }.OrderBy(o => o, StringComparer.Ordinal)), Oficinas(listado.Id));
            // The listing fills each office's name from tbl_vtn_oficinaventas.
            Assert.Equal("Oficina " + o1, listado.ListOficinaVentas.Single(o => o.IdOficinaVentas == o1).OficinaVentas);
            Assert.Equal("Oficina " + o1, Db.Scalar("select oficinaventas from tbl_vtn_oficinaventas where idoficinaventas = @p0", o1));

            // The update sends only o3, along with new dates, a new name and Habilitado false.
            Assert.True(service.UpdateProductoFlashCompetenciaService(new ProductoFlashCompetenciaModel
            {
                Id = listado.Id, NombreProducto = nombre + "b", FechaInicio = new DateTime(2026, 12, 2), FechaFin = new DateTime(2027, 1, 15), Habilitado = false,
                ListOficinaVentas = new List<OficinaVentaModel> { new OficinaVentaModel { IdOficinaVentas = o3 } }
            }));
            ProductoFlashCompetenciaModel leido = service.ObtenerListaProductoFlashCompetenciaService(listado.Id);
            Assert.Equal(nombre + "b 2026-12-02 2027-01-15 False " + o3, string.Join(" ", leido.NombreProducto, leido.FechaInicio.ToString("yyyy-MM-dd"), leido.FechaFin.ToString("yyyy-MM-dd"), leido.Habilitado, leido.ListOficinaVentas.Single().IdOficinaVentas));
            // After the update only o3 is linked, so the update replaces the links rather than
            // adding to them.
            Assert.Equal(o3, Oficinas(listado.Id));
            // Office o1 still exists; only its link to the product was removed.
            Assert.Equal(1, Db.Count("select count(*) from tbl_vtn_oficinaventas where idoficinaventas = @p0", o1));
        }

        [Fact]
        public void ProductoFlashCompetenciaSinOficinasOIdDesconocidoDaFalseONullYRegistraElError()
        {
            DateTime antes = Ahora();
            var service = new ProductoFlashCompetenciaService();
            string nombre = "Flash " + Db.Unique();
            Assert.False(service.InsertarProductoFlashCompetenciaService(null));
            // Insert without ListOficinaVentas returns false and stores no product row, and it
            // logs under the service's own class and method name.
            Assert.False(service.InsertarProductoFlashCompetenciaService(new ProductoFlashCompetenciaModel { NombreProducto = nombre, FechaInicio = DateTime.Today, FechaFin = DateTime.Today }));
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_produtoflashcompetencia where nombreproducto = @p0", nombre));
            Assert.Equal(1, Logs(antes, "Proyecto: SyraTra - Clase: ProductoFlashCompetenciaService - Método: InsertarProductoFlashCompetenciaService - Error: %"));

            // -7 is used as an id no row can have.
            Assert.Null(service.ObtenerListaProductoFlashCompetenciaService(-7));
            // Updating an unknown id returns false, stores nothing under the name, and logs under
            // the data-layer name.
            Assert.False(service.UpdateProductoFlashCompetenciaService(new ProductoFlashCompetenciaModel { Id = -7, NombreProducto = nombre, ListOficinaVentas = new List<OficinaVentaModel>() }));
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_produtoflashcompetencia where nombreproducto = @p0", nombre));
            Assert.Equal(1, Logs(antes, "Proyecto: MeldeVio - Clase: ProductoFlashCompetencia - Método: UpdateProdutoFlashCompetencia - Error: %"));
        }

        [Fact]
        public void NovedadFlashCompetenciaServiceInsertaListaYActualiza()
        {
            var service = new NovedadFlashCompetenciaService();
            string nombre = "Novedad " + Db.Unique();
            Assert.True(service.InsertarNovedadFlashCompetencia(new NovedadFlashCompetenciaModel { Nombre = nombre, Descripcion = "Agotado", Habilitado = true }));
            NovedadFlashCompetenciaModel listado = service.SelectNovedadFlashCompetencia().Single(n => n.Nombre == nombre);
            Assert.Equal("Agotado True", listado.Descripcion + " " + listado.Habilitado);

            // Habilitado is left out, so the update stores false.
            Assert.True(service.UpdateNovedadFlashCompetencia(new NovedadFlashCompetenciaModel { Id = listado.Id, Nombre = nombre, Descripcion = "Sin stock" }));
            NovedadFlashCompetenciaModel leido = service.SelectNovedadFlashCompetencia(listado.Id);
            Assert.Equal(nombre + " Sin stock False", leido.Nombre + " " + leido.Descripcion + " " + leido.Habilitado);
            // PostgreSQL writes the boolean false as "f" inside concat_ws.
            Assert.Equal("Sin stock f", Db.Scalar("select concat_ws(' ', descripcion, habilitado) from tbl_vtn_novedadflashcompetencia where id = @p0", listado.Id));
        }

        [Fact]
        public void NovedadFlashCompetenciaDesconocidaONulaDaNullOFalse()
        {
            DateTime antes = Ahora();
            var service = new NovedadFlashCompetenciaService();
            // Unknown id gives null, and null models give false.
            Assert.Null(service.SelectNovedadFlashCompetencia(-7));
            Assert.False(service.InsertarNovedadFlashCompetencia(null));
            Assert.False(service.UpdateNovedadFlashCompetencia(null));
            // Only the update of an unknown id is checked in the log.
            Assert.False(service.UpdateNovedadFlashCompetencia(new NovedadFlashCompetenciaModel { Id = -7, Nombre = "x" }));
            Assert.Equal(1, Logs(antes, "Proyecto: MeldeVio - Clase: NovedadFlashCompetencia - Método: UpdateNovedadFlashCompetencia - Error: %"));
        }

        [Fact]
        public void NovedadNoGestionServiceInsertaConElIdSiguienteListaActualizaYBorra()
        {
            var service = new NovedadNoGestionService();
            // The service returns the next free id, or null, in which case "1" is used.
            string id = service.ObtenerIdNovedadNoGestionService() ?? "1";
            Assert.True(service.InsertarNovedaNoGestionService(new NovedadNoGestionModel { IdNovedadNoGestion = id, NovedadNoGestion = "Cerrado", Habilitado = true }));
            // After the insert the next id grows by one: inserting "41" makes the service return
            // "42".
            Assert.Equal((int.Parse(id) + 1).ToString(), service.ObtenerIdNovedadNoGestionService());
            Assert.Equal("Cerrado True", service.ObtenerListaNovedadNoGestionService().Where(n => n.IdNovedadNoGestion == id).Select(n => n.NovedadNoGestion + " " + n.Habilitado).Single());

            // Habilitado is left out, so it reads back False after the update.
            Assert.True(service.UpdateNovedadNoGestionModelService(new NovedadNoGestionModel { IdNovedadNoGestion = id, NovedadNoGestion = "Sin dinero" }));
            NovedadNoGestionModel leido = service.ObtenerListaNovedadNoGestionService(id);
            Assert.Equal("Sin dinero False", leido.NovedadNoGestion + " " + leido.Habilitado);

            Assert.True(service.DeleteNovedadNoGestionModelService(new NovedadNoGestionModel { IdNovedadNoGestion = id }));
            Assert.Null(service.ObtenerListaNovedadNoGestionService(id));
            Assert.Equal(0, Db.Count("select count(*) from tbl_vtn_novedadnogestion where idnovedadnogestion = @p0", id));
        }

        [Fact]
        public void NovedadNoGestionDuplicadaDesconocidaONulaDaFalseONull()
        {
            DateTime antes = Ahora();
            var service = new NovedadNoGestionService();
            // The next id is not used yet, so reading it gives null, and update and delete of it
            // return false.
            string id = service.ObtenerIdNovedadNoGestionService() ?? "1";
            Assert.Null(service.ObtenerListaNovedadNoGestionService(id));
            Assert.False(service.InsertarNovedaNoGestionService(null));
            Assert.False(service.UpdateNovedadNoGestionModelService(new NovedadNoGestionModel { IdNovedadNoGestion = id, NovedadNoGestion = "x" }));
            Assert.False(service.DeleteNovedadNoGestionModelService(new NovedadNoGestionModel { IdNovedadNoGestion = id }));
            // The first insert succeeds and the duplicate fails, keeping "Uno"; the delete
            // afterwards removes the row again.
            Assert.True(service.InsertarNovedaNoGestionService(new NovedadNoGestionModel { IdNovedadNoGestion = id, NovedadNoGestion = "Uno" }));
            Assert.False(service.InsertarNovedaNoGestionService(new NovedadNoGestionModel { IdNovedadNoGestion = id, NovedadNoGestion = "Dos" }));
            Assert.Equal("Uno", Db.Scalar("select novedadnogestion from tbl_vtn_novedadnogestion where idnovedadnogestion = @p0", id));
            Assert.True(service.DeleteNovedadNoGestionModelService(new NovedadNoGestionModel { IdNovedadNoGestion = id }));
            // The duplicate insert and the earlier delete of the unused id each log once.
            Assert.Equal(1, Logs(antes, "Proyecto: MeldeVio - Clase: NovedadesDeNoGestion - Método: InsertNovedadNoGestion - Error: %"));
            Assert.Equal(1, Logs(antes, "Proyecto: MeldeVio - Clase: NovedadesDeNoGestion - Método: DeleteNovedadNoGestion - Error: %"));
        }
    }
}
