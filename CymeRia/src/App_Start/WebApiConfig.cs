using System.Web.Http;

namespace CymeRia
{
    /// <summary>
    /// What the program registers in its Web API configuration, whatever hosts it.
    /// </summary>
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();
            config.MessageHandlers.Add(new AutenticacionHandler());
        }
    }
}
