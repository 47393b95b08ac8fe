/*
 * Carries a plugin's display name and description plus the action, controller and route values
 * that together address its configuration action.
 */
using CaldeTec.Web.Framework.Mvc;
using System.Web.Routing;

namespace CaldeTec.Web.Models.Plugins
{    
    public class MiscPluginModel : BaseAppModel
    {
        public string FriendlyName { get; set; }

        public string Description { get; set; }

        public string ConfigurationActionName { get; set; }

        public string ConfigurationControllerName { get; set; }

        public RouteValueDictionary ConfigurationRouteValues { get; set; }
    }
}
