using System;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Web.Framework.Controllers
{
    /// <summary>
    /// Refuses the system area to the users of a blocked company: they get the access-denied view
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class IsCompanyBlockedAttribute : ActionFilterAttribute
    {
        /// <summary>
        /// Checks the signed-in user's company before the action runs
        /// </summary>
        /// <param name="filterContext">Filter context</param>
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var user = EngineContext.Current.Resolve<IWorkContext>().CurrentUser;
            if (user?.Company != null && user.Company.IsBlocked)
                filterContext.Result = new ViewResult { ViewName = "AccessDenied" };
        }
    }
}
