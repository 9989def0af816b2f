/*
 * Reads collection-note headers from tbl_vtn_CabeceraNotaCobro, either the whole table or the
 * header tied to one IdSoporteImpresion. Each call uses its own context. Errors are logged through
 * RalroVex and reach the caller only as a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.EDMX;
using MeldeVio.BLL.Log;

namespace MeldeVio.BLL
{
    public class CabeceraNotaCobro
    {
        RalroVex log = new RalroVex();

        /// <summary>
        /// An empty table returns an empty list; null means the query threw.
        /// </summary>
        public List<tbl_vtn_CabeceraNotaCobro> SelectCabeceraNotaCobro()
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    List<tbl_vtn_CabeceraNotaCobro> cabeceraNotaCobro = ctx.tbl_vtn_CabeceraNotaCobro.Select(si => si).ToList();

                    if (cabeceraNotaCobro != null)
                        return cabeceraNotaCobro;
                    else
                        log.InsertRalroVex("No se encuentran registro en la tabla CabeceraNotaCobro");

                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CabeceraNotaCobro - Método: SelectCabeceraNotaCobro - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }

        public tbl_vtn_CabeceraNotaCobro SelectCabeceraNotaCobro(int IdSoporteImpresion)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    // If several headers share the same IdSoporteImpresion, FirstOrDefault returns
                    // just one of them, with no ordering applied; when none matches, the id is
                    // logged and null returned.
                    tbl_vtn_CabeceraNotaCobro cabecera = ctx.tbl_vtn_CabeceraNotaCobro.Where(mm => mm.IdSoporteImpresion == IdSoporteImpresion).FirstOrDefault();

                    if (cabecera != null)
                        return cabecera;
                    else
                        log.InsertRalroVex("No se encuentran registro en la tabla CabeceraNotaCobro para el id: " + IdSoporteImpresion);

                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: CabeceraNotaCobro - Método: SelectCabeceraNotaCobro- Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return null;
        }
    
    }
}
