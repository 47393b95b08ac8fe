using System.Web.Routing;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Cms
{
    /// <summary>
    /// A widget plugin as listed for configuration: its names, order, whether it is active and
    /// the route of its configuration page.
    /// </summary>
    public partial class WidgetModel : BaseAppModel
    {
        [AppResourceDisplayName("Web.ContentManagement.Widgets.Fields.FriendlyName")]
        public string FriendlyName { get; set; }

        [AppResourceDisplayName("Web.ContentManagement.Widgets.Fields.SystemName")]
        public string SystemName { get; set; }

        [AppResourceDisplayName("Web.ContentManagement.Widgets.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        [AppResourceDisplayName("Web.ContentManagement.Widgets.Fields.IsActive")]
        public bool IsActive { get; set; }

        public string ConfigurationActionName { get; set; }
        public string ConfigurationControllerName { get; set; }
        public RouteValueDictionary ConfigurationRouteValues { get; set; }
    }
}
