/*
 * Carries an action name, a controller name and extra route values, so a view can invoke that
 * action.
 */
using System.Web.Routing;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Cms
{
    public class RenderWidgetModel : BaseAppModel
    {
        public string ActionName { get; set; }
        public string ControllerName { get; set; }
        public RouteValueDictionary RouteValues { get; set; }
    }
}
