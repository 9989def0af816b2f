/*
 * Reads the application version string through VersionApp.SelectVersion and returns it. It returns
 * null when nothing comes back or when an exception occurs, which is logged first.
 */
using MeldeVio.BLL;
using System;

namespace SyraTra.BLL
{
    public class VersionService
    {
        MeldeVio.BLL.Log.RalroVex log = new MeldeVio.BLL.Log.RalroVex();
        VersionApp version = new VersionApp();
        public string ObtenerVersionService()
        {
            try
            {
                var Version = version.SelectVersion();
                // A null result and a logged failure both end in the same null.
                if (Version != null)
                    return Version;
            }
            catch (Exception ex)
            {
                this.log.InsertRalroVex("Proyecto: SyraTra - Clase: VersionService - Método: ObtenerVersionService - Error: " + ex.Message + " INNER: " + (ex.InnerException != null ? ex.InnerException.ToString() : "No hay inner"));
            }
            return null;
        }
    }
}
