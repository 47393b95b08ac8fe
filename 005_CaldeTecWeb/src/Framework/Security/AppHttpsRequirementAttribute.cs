using System;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Security;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Web.Framework.Security
{
    /// <summary>
    /// Whether a page wants HTTPS
    /// </summary>
    public enum SslRequirement
    {
        /// <summary>
        /// The page is served over HTTPS
        /// </summary>
        Yes,

        /// <summary>
        /// The page is served over HTTP
        /// </summary>
        No
    }

    /// <summary>
    /// Redirects a GET request to HTTPS or HTTP as the page wants, when the current store has SSL enabled
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class AppHttpsRequirementAttribute : FilterAttribute, IAuthorizationFilter
    {
        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="sslRequirement">SSL requirement</param>
        public AppHttpsRequirementAttribute(SslRequirement sslRequirement)
        {
            SslRequirement = sslRequirement;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Redirects when the scheme does not match the requirement
        /// </summary>
        /// <param name="filterContext">Filter context</param>
        public virtual void OnAuthorization(AuthorizationContext filterContext)
        {
            var request = filterContext.HttpContext.Request;
            if (filterContext.IsChildAction || !string.Equals(request.HttpMethod, "GET", StringComparison.OrdinalIgnoreCase))
                return;

            var store = EngineContext.Current.Resolve<IStoreContext>().CurrentStore;
            if (store == null || !store.SslEnabled)
                return;

            var securitySettings = EngineContext.Current.Resolve<SecuritySettings>();
            var wantSsl = SslRequirement == SslRequirement.Yes || securitySettings.ForceSslForAllPages;
            if (wantSsl == request.IsSecureConnection)
                return;

            var url = new UriBuilder(request.Url) { Scheme = wantSsl ? Uri.UriSchemeHttps : Uri.UriSchemeHttp, Port = -1 };
            filterContext.Result = new RedirectResult(url.Uri.ToString(), true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the SSL requirement
        /// </summary>
        public SslRequirement SslRequirement { get; private set; }

        #endregion
    }
}
