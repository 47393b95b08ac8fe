using System;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Seo;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Web.Framework.Seo
{
    /// <summary>
    /// Redirects a GET request to the host name with or without "www." as the SEO settings ask
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class WwwRequirementAttribute : FilterAttribute, IAuthorizationFilter
    {
        /// <summary>
        /// Redirects when the host name does not match the setting
        /// </summary>
        /// <param name="filterContext">Filter context</param>
        public virtual void OnAuthorization(AuthorizationContext filterContext)
        {
            var request = filterContext.HttpContext.Request;
            if (filterContext.IsChildAction || !string.Equals(request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase) || request.IsLocal)
                return;

            var requirement = EngineContext.Current.Resolve<SeoSettings>().WwwRequirement;
            var host = request.Url.Host;
            var hasWww = host.StartsWith("www.", StringComparison.OrdinalIgnoreCase);
            string newHost = null;
            if (requirement == WwwRequirement.WithWww && !hasWww)
                newHost = "www." + host;
            else if (requirement == WwwRequirement.WithoutWww && hasWww)
                newHost = host.Substring(4);
            if (newHost != null)
                filterContext.Result = new RedirectResult(new UriBuilder(request.Url) { Host = newHost }.Uri.ToString(), true);
        }
    }
}
