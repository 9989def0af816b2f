/*
 * Wraps the RalroVex log so callers can record an error string. It answers true when the write
 * succeeds and rethrows any logging exception.
 */
using MeldeVio.BLL.Log;
using System;

namespace SyraTra.BLL.Util
{
    public class LogErrorReporte
    {
        RalroVex log = new RalroVex();
        public bool InsertarLogErrorReporte(string error)
        {
            try
            {
                log.InsertRalroVex(error);
                return true;
            }
            catch(Exception ex)
            {
                throw ex;
            }
            
        }
    }
}
