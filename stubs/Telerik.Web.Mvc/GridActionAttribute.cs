// Stand-in for Telerik.Web.Mvc's GridActionAttribute (the package is not served). The CaldeTec grid
// actions page, sort and return their JSON themselves (custom binding), so the filter adds nothing.
using System.Web.Mvc;

namespace Telerik.Web.Mvc
{
    /// <summary>
    /// Marks an action that answers a grid
    /// </summary>
    public class GridActionAttribute : ActionFilterAttribute
    {
        /// <summary>
        /// Gets or sets whether the action pages and sorts the data itself
        /// </summary>
        public bool EnableCustomBinding { get; set; }
    }
}
