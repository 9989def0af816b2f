/*
 * Read-only queries on tbl_vtn_DetalleNotaCobro, with three overloads of one method. One filters
 * by a single IdSoporteImpresion, one by a list of nullable IdSoporteImpresion values, and one by
 * a list of nullable IdPedido values. Each overload opens its own context and returns a fully
 * materialised list. A query with no matches gives an empty list. An exception is logged through
 * log.InsertRalroVex and turns into a null return, so callers must check for null as well as for
 * an empty list.
 */
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MeldeVio.BLL
{
    public class DetalleNotaCobro
    {
        private RalroVex log = new RalroVex();

        /// <summary>
        /// Metodo que realiza el select de los detalles de notas  cobros
        /// </summary>
        /// <param name="IdSoporteImpresion"></param>
        /// <returns></returns>
        public List<tbl_vtn_DetalleNotaCobro> SelectDetalleNotaCobro(int IdSoporteImpresion)
        {
            // Exact match on IdSoporteImpresion; several rows may share one value, so the result
            // can hold any number of detail lines.
            try { using (ist_ralnenoEntities db = new ist_ralnenoEntities()) { List<tbl_vtn_DetalleNotaCobro> detalleNota = db.tbl_vtn_DetalleNotaCobro.Where(dnc => dnc.IdSoporteImpresion == IdSoporteImpresion).ToList(); if (detalleNota != null) { return detalleNota; } else { log.InsertRalroVex("No se encuentran registro en la tabla DetalleNotaCobro"); } } }
        catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio - Clase: DetalleNotaCobro - Método: SelectDetalleNotaCobro - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
        return null; }

        /// <summary>
        /// Metodo que realiza el select de los detalles de notas  cobros
        /// </summary>
        /// <param name="IdSoporte"></param>
        /// <returns></returns>
        public List<tbl_vtn_DetalleNotaCobro> SelectDetalleNotaCobro(List<int?> IdSoporte)
        {
            // The Contains over the caller's list becomes a SQL IN filter; a null list throws
            // inside the try and makes the method return null.
            try { using (ist_ralnenoEntities db = new ist_ralnenoEntities()) { List<tbl_vtn_DetalleNotaCobro> detalleNota = db.tbl_vtn_DetalleNotaCobro.Where(dnc => IdSoporte.Contains(dnc.IdSoporteImpresion)).ToList(); if (detalleNota != null) { return detalleNota; } else { log.InsertRalroVex("No se encuentran registro en la tabla DetalleNotaCobro"); } } }
            catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio - Clase: DetalleNotaCobro - Método: SelectDetalleNotaCobro - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
            return null; }

        /// <summary>
        /// Metodo que realiza el select de los detalles de notas  cobros
        /// </summary>
        /// <param name="IdPedido"></param>
        /// <returns></returns>
        public List<tbl_vtn_DetalleNotaCobro> SelectDetalleNotaCobro(List<decimal?> IdPedido)
        {
            try
            {
                using (ist_ralnenoEntities db = new ist_ralnenoEntities())
                {
                    // Contains over List<decimal?> becomes an IN filter on IdPedido; an empty id
                    // list matches no rows, and each id becomes part of the generated SQL.
                    List<tbl_vtn_DetalleNotaCobro> detalleNota = db.tbl_vtn_DetalleNotaCobro.Where(dnc => IdPedido.Contains(dnc.IdPedido)).ToList();
                    if (detalleNota != null)
                    {
                        return detalleNota;
                    }
                    else
                    {
                        log.InsertRalroVex("No se encuentran registro en la tabla DetalleNotaCobro");
                    }
                }
            }
            catch (Exception ex) { log.InsertRalroVex("Proyecto: MeldeVio - Clase: DetalleNotaCobro - Método: SelectDetalleNotaCobro - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner")); }
            // Null here always means an exception was caught and logged, never that no rows
            // matched.
            return null;
        }


    }
}
