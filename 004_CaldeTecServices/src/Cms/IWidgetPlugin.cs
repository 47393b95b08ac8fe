/*
 * Extends IPlugin for widgets: a plugin lists the zones it serves and supplies MVC routes for its
 * configuration page and for showing itself in a given zone.
 */
using System.Collections.Generic;
using CaldeTec.Core.Plugins;
using System.Web.Routing;

namespace CaldeTec.Services.Cms
{

    public interface IWidgetPlugin : IPlugin
    {

        IList<string> GetWidgetZones();


         /// <summary>
         /// Every implementation must assign all three out parameters before it returns, as C#
         /// requires.
         /// </summary>
         void GetConfigurationRoute(out string actionName, out string controllerName, out RouteValueDictionary routeValues);

        void GetDisplayWidgetRoute(string widgetZone, out string actionName, out string controllerName, out RouteValueDictionary routeValues);
    }
}
