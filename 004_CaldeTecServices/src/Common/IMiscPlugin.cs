/*
 * Extends IPlugin with one configuration route, returned through three out parameters that every
 * implementation must assign.
 */
using CaldeTec.Core.Plugins;
using System.Web.Routing;

namespace CaldeTec.Services.Common
{
    public interface IMiscPlugin : IPlugin
    {

        void GetConfigurationRoute(out string actionName, out string controllerName, out RouteValueDictionary routeValues);
    }
}
