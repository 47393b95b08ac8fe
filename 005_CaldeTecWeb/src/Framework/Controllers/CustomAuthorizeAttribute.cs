using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using CaldeTec.Core;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Web.Framework.Controllers
{
    /// <summary>
    /// Lets only a signed-in user through; others go to the login page (actions marked [AllowAnonymous] excepted)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class CustomAuthorizeAttribute : AuthorizeAttribute
    {
        #region Methods

        /// <summary>
        /// Whether a user is signed in
        /// </summary>
        /// <param name="httpContext">HTTP context</param>
        /// <returns>Result</returns>
        protected override bool AuthorizeCore(HttpContextBase httpContext)
        {
            return EngineContext.Current.Resolve<IWorkContext>().CurrentUser != null;
        }

        /// <summary>
        /// Sends the request to the login page, with the requested URL to come back to
        /// </summary>
        /// <param name="filterContext">Filter context</param>
        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            var returnUrl = filterContext.HttpContext.Request.RawUrl;
            filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary
            {
                { "controller", "User" }, { "action", "Login" }, { "returnUrl", returnUrl }
            });
        }

        #endregion
    }
}
