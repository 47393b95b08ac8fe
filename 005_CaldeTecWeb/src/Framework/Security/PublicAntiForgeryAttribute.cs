using System;
using System.Web.Helpers;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Security;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Web.Framework.Security
{
    /// <summary>
    /// Checks the anti-forgery token of a POST when the security settings ask for it
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class PublicAntiForgeryAttribute : FilterAttribute, IAuthorizationFilter
    {
        #region Fields

        private readonly bool _ignore;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="ignore">Whether the check is skipped</param>
        public PublicAntiForgeryAttribute(bool ignore = false)
        {
            _ignore = ignore;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates the token
        /// </summary>
        /// <param name="filterContext">Filter context</param>
        public virtual void OnAuthorization(AuthorizationContext filterContext)
        {
            if (_ignore || !string.Equals(filterContext.HttpContext.Request.HttpMethod, "POST", StringComparison.OrdinalIgnoreCase))
                return;

            if (EngineContext.Current.Resolve<SecuritySettings>().EnableXsrfProtectionForPublicStore)
                AntiForgery.Validate();
        }

        #endregion
    }
}
