// Stand-in for Autofac.Integration.Mvc's dependency resolver (package Autofac.Mvc5, not served): MVC
// resolves controllers and services from one Autofac lifetime scope per web request, tagged
// "AutofacWebRequest" and kept in HttpContext.Items; RequestLifetimeHttpModule disposes it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Autofac.Core.Lifetime;

namespace Autofac.Integration.Mvc
{
    /// <summary>
    /// MVC dependency resolver over an Autofac container, with a lifetime scope per web request
    /// </summary>
    public class AutofacDependencyResolver : IDependencyResolver
    {
        #region Fields

        /// <summary>
        /// Key of HttpContext.Items under which the request's lifetime scope is kept
        /// </summary>
        public static readonly string RequestScopeKey = MatchingScopeLifetimeTags.RequestLifetimeScopeTag.ToString();

        private readonly ILifetimeScope _container;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="container">Container</param>
        public AutofacDependencyResolver(ILifetimeScope container)
        {
            _container = container;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a service, or null when it is not registered
        /// </summary>
        /// <param name="serviceType">Type</param>
        /// <returns>Service</returns>
        public object GetService(Type serviceType)
        {
            return RequestLifetimeScope.ResolveOptional(serviceType);
        }

        /// <summary>
        /// Gets all registered services of a type
        /// </summary>
        /// <param name="serviceType">Type</param>
        /// <returns>Services</returns>
        public IEnumerable<object> GetServices(Type serviceType)
        {
            var enumerableType = typeof(IEnumerable<>).MakeGenericType(serviceType);
            return ((IEnumerable<object>)RequestLifetimeScope.Resolve(enumerableType)).ToList();
        }

        /// <summary>
        /// Disposes the lifetime scope of the current request, if one was begun
        /// </summary>
        public static void DisposeRequestScope()
        {
            var context = HttpContext.Current;
            var scope = context == null ? null : context.Items[RequestScopeKey] as ILifetimeScope;
            if (scope == null)
                return;
            context.Items.Remove(RequestScopeKey);
            scope.Dispose();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the lifetime scope of the current request, beginning it on first use; the container outside a request
        /// </summary>
        public ILifetimeScope RequestLifetimeScope
        {
            get
            {
                var context = HttpContext.Current;
                if (context == null)
                    return _container;

                var scope = context.Items[RequestScopeKey] as ILifetimeScope;
                if (scope == null)
                {
                    scope = _container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag);
                    context.Items[RequestScopeKey] = scope;
                }
                return scope;
            }
        }

        #endregion
    }

    /// <summary>
    /// Disposes the request's lifetime scope at the end of each request
    /// </summary>
    public class RequestLifetimeHttpModule : IHttpModule
    {
        /// <summary>
        /// Hooks the end of the request
        /// </summary>
        /// <param name="application">Application</param>
        public void Init(HttpApplication application)
        {
            application.EndRequest += (sender, e) => AutofacDependencyResolver.DisposeRequestScope();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
        }
    }
}
