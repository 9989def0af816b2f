/*
 * Stores devolution records sent by the mobile client directly in PostgreSQL through Npgsql. Each
 * item first has its blank text fields replaced by "0" and its planilla number cut to ten
 * characters. Then tbl_vtn_Ventadevolucion is queried for the item's idPedido, and a row is
 * inserted only when none exists yet. Each item uses its own connections and there is no
 * surrounding transaction, so items written before a failure stay stored. Failures are logged
 * through RalroVex and leave the Respuesta's Error flag true.
 */
using SyraTra.BLL;
using SyraTra.Model;
using MeldeVio.BLL.Log;
using CymeRia.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using Npgsql;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace CymeRia.Controllers
{
    public class DevolucionController : ApiController
    {
        DevolucionService devolucionService = new DevolucionService();
        List<DevolucionModel> listDevolucionModel = new List<DevolucionModel>();
        RalroVex log = new RalroVex();

        [Authorize]
        [Route("Api/SetDevoucion")]
        [HttpPost]
        public Respuesta SetDevoucion(List<Devolucion> listDevolucion)
        {
            Respuesta respuesta = new Respuesta();
            respuesta.Error = true;
            try
            {
                if (ModelState.IsValid)
                {

                    log.InsertRalroVex("Iniciando Foreach");

                    foreach (Devolucion devolucion in listDevolucion)
                    {
                        // Only numeroRecibo is null-coalesced. The Trim calls below on
                        // cantidadDevuelta, numeroPlanilla, iva, descuento, precioPuntoVenta and
                        // totalPago throw NullReferenceException when those values are null; the
                        // catch logs it, the loop ends and Error stays true.
                        devolucion.numeroRecibo = devolucion.numeroRecibo ?? "0";
                        if (devolucion.cantidadDevuelta.Trim().Equals("")) { devolucion.cantidadDevuelta = "0"; }
                        if (devolucion.numeroPlanilla.Trim().Equals("")) { devolucion.numeroPlanilla = "0"; }
                        // Planilla numbers longer than ten characters are truncated, so
                        // "123456789012" becomes "1234567890". The blank check above has already
                        // turned an empty value into "0".
                        if(!string.IsNullOrEmpty(devolucion.numeroPlanilla)) {
                            if (devolucion.numeroPlanilla.Length > 10)
                            {
                                devolucion.numeroPlanilla = devolucion.numeroPlanilla.Substring(0, 10);
                            }
                        }
                        if (devolucion.cantidadDevuelta.Trim().Equals("")) { devolucion.cantidadDevuelta = "0"; }
                        if (devolucion.numeroRecibo.Trim().Equals("")) { devolucion.numeroRecibo = "0"; }
                        if (devolucion.iva.Trim().Equals("")) { devolucion.iva = "0"; }
                        if (devolucion.descuento.Trim().Equals("")) { devolucion.descuento = "0"; }
                        if (devolucion.precioPuntoVenta.Trim().Equals("")) { devolucion.precioPuntoVenta = "0"; }
                        if (devolucion.totalPago.Trim().Equals("")) { devolucion.totalPago = "0"; }

                        String connetionString = null;
                        // The connection string is read from the ist_ralneno entry for every item.
                        // If that entry is missing, the indexer returns null and the
                        // ConnectionString access throws, which the catch logs.
                        connetionString = ConfigurationManager.ConnectionStrings["ist_ralneno"].ConnectionString;

                        using (var connection = new NpgsqlConnection(connetionString))
                        {
                            connection.Open();
                            // Duplicate check: an idPedido that is already present is skipped
                            // silently, and the request still reports success.
                            using (var command = new NpgsqlCommand("SELECT idpedido from tbl_vtn_Ventadevolucion where idpedido = @NumTranx", connection))
                            {
                                command.Parameters.AddWithValue("@NumTranx", devolucion.idPedido);

                                var reader = command.ExecuteReader();
                                if (!reader.HasRows)
                                {
                                    // A second connection is opened because the reader from the
                                    // check above is still open on the first one, and an Npgsql
                                    // connection cannot run another command while a reader is
                                    // open.
                                    using (var insertConnection = new NpgsqlConnection(connetionString))
                                    {
                                        // Writes the statement to the log with its values inlined.
                                        // The command that runs against the database is the
                                        // parameterized one below.
                                        log.InsertRalroVex("insert into tbl_vtn_VentaDevolucion (IdPedido, CantidadDevuelta, NumeroPlanilla, NumeroRecibo, PrecioPuntoVenta, TotalPago, Iva, Descuento, Latitud, Longitud, IdUsuarioMovil,EnviadoServidor,RecibidoMovil) values ('" + devolucion.idPedido + "','" + devolucion.cantidadDevuelta + "','" + devolucion.numeroPlanilla + "','" + Convert.ToInt64(devolucion.numeroRecibo) + "','" + Convert.ToInt64(devolucion.precioPuntoVenta) + "','" + Convert.ToInt64(devolucion.totalPago) + "','" + Convert.ToInt64(devolucion.iva) + "','" + Convert.ToInt64(devolucion.descuento) + "','" + devolucion.latitud + "','" + devolucion.longitud + "','" + devolucion.idUsuarioMovil + "',0,'1');");
                                        insertConnection.Open();
                                        // The statement text itself always stores EnviadoServidor
                                        // as 0 and RecibidoMovil as '1'.
                                        using (var insertCommand = new NpgsqlCommand("insert into tbl_vtn_VentaDevolucion (IdPedido, CantidadDevuelta, NumeroPlanilla, NumeroRecibo, PrecioPuntoVenta, TotalPago, Iva, Descuento, Latitud, Longitud, IdUsuarioMovil,EnviadoServidor,RecibidoMovil) values (@IdPedido, @CantidadDevuelta, @NumeroPlanilla, @NumeroRecibo, @PrecioPuntoVenta, @TotalPago, @Iva, @Descuento, @Latitud, @Longitud, @IdUsuarioMovil,0,'1');", insertConnection))
                                        {
                                            insertCommand.Parameters.AddWithValue("@IdPedido", devolucion.idPedido ?? string.Empty);
                                            insertCommand.Parameters.AddWithValue("@CantidadDevuelta", devolucion.cantidadDevuelta);
                                            insertCommand.Parameters.AddWithValue("@NumeroPlanilla", devolucion.numeroPlanilla);
                                            // Convert.ToInt64 accepts whole-number text only. "0"
                                            // gives 0, while "12.5" or "abc" throws
                                            // FormatException, which aborts this item and all
                                            // later ones.
                                            insertCommand.Parameters.AddWithValue("@NumeroRecibo", Convert.ToInt64(devolucion.numeroRecibo));
                                            insertCommand.Parameters.AddWithValue("@PrecioPuntoVenta", Convert.ToInt64(devolucion.precioPuntoVenta));
                                            insertCommand.Parameters.AddWithValue("@TotalPago", Convert.ToInt64(devolucion.totalPago));
                                            insertCommand.Parameters.AddWithValue("@Iva", Convert.ToInt64(devolucion.iva));
                                            insertCommand.Parameters.AddWithValue("@Descuento", Convert.ToInt64(devolucion.descuento));
                                            insertCommand.Parameters.AddWithValue("@Latitud", devolucion.latitud ?? string.Empty);
                                            insertCommand.Parameters.AddWithValue("@Longitud", devolucion.longitud ?? string.Empty);
                                            insertCommand.Parameters.AddWithValue("@IdUsuarioMovil", devolucion.idUsuarioMovil ?? string.Empty);
                                            insertCommand.ExecuteNonQuery();
                                        }
                                    }
                                }
                                reader.Close();
                            }


                        }
                    }
                    // Reached only if every item was checked without an exception, whether or not
                    // anything was inserted. An empty list also returns success.
                    respuesta.Error = false;
                }
                else
                {
                    respuesta.Error = true;
                    respuesta.MensajeError = string.Join("; ", ModelState.Values
                                        .SelectMany(x => x.Errors)
                                        .Select(x => x.ErrorMessage));
                    log.InsertRalroVex("Proyecto: CymeRia.Controllers - Clase: CupoController - Método: SetCupo - Error: " + respuesta.MensajeError);
                }
            }
            catch (Exception ex)
            {
                // An exception from any item stops the loop. Rows inserted for earlier items
                // remain, and the response keeps Error true with no MensajeError.
                log.InsertRalroVex("Proyecto:CymeRia.Controllers - Clase: CupoController - Método: SetCupo - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }






            return respuesta;
        }
    }
}
