using System.Web.Mvc;
using System.Web.Routing;
using CaldeTec.Core.Domain.Security;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Web.Framework.Security.Honeypot
{
    /// <summary>
    /// Sends a form post to the home page when the hidden honeypot input was filled in (a bot did it)
    /// </summary>
    public class HoneypotValidatorAttribute : FilterAttribute, IAuthorizationFilter
    {
        /// <summary>
        /// Checks the honeypot input
        /// </summary>
        /// <param name="filterContext">Filter context</param>
        public virtual void OnAuthorization(AuthorizationContext filterContext)
        {
            var securitySettings = EngineContext.Current.Resolve<SecuritySettings>();
            if (!securitySettings.HoneypotEnabled || string.IsNullOrEmpty(securitySettings.HoneypotInputName))
                return;

            if (!string.IsNullOrEmpty(filterContext.HttpContext.Request.Form[securitySettings.HoneypotInputName]))
                filterContext.Result = new RedirectToRouteResult("HomePage", new RouteValueDictionary());
        }
    }
}
