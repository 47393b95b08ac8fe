using System;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Framework.Controllers
{
    /// <summary>
    /// Tells browsers and proxies not to cache the response
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class NoCacheAttribute : ActionFilterAttribute
    {
        /// <summary>
        /// Sets the cache headers of the response
        /// </summary>
        /// <param name="filterContext">Filter context</param>
        public override void OnResultExecuting(ResultExecutingContext filterContext)
        {
            var cache = filterContext.HttpContext.Response.Cache;
            cache.SetExpires(DateTime.UtcNow.AddDays(-1));
            cache.SetValidUntilExpires(false);
            cache.SetCacheability(HttpCacheability.NoCache);
            cache.SetNoStore();
            base.OnResultExecuting(filterContext);
        }
    }
}
