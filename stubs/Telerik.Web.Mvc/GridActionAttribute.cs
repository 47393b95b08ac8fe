// Stand-in for Telerik.Web.Mvc's GridActionAttribute (the package is not served). The CaldeTec grid
// actions page, sort and return their JSON themselves (custom binding); the filter adds the ModelState
// errors of an insert or update that failed validation to the GridModel the action answers with.
using System.Linq;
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

        /// <summary>
        /// Puts the ModelState errors into the grid JSON when the posted model is invalid
        /// </summary>
        /// <param name="filterContext">Context</param>
        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            var modelState = filterContext.Controller.ViewData.ModelState;
            var json = filterContext.Result as JsonResult;
            if (modelState.IsValid || json == null || !(json.Data is GridModel))
                return;

            ((GridModel)json.Data).ModelState = modelState.Where(x => x.Value.Errors.Count > 0).ToDictionary(x => x.Key,
                x => x.Value.Errors.Select(e => string.IsNullOrEmpty(e.ErrorMessage) && e.Exception != null ? e.Exception.Message : e.ErrorMessage).ToArray());
        }
    }
}
