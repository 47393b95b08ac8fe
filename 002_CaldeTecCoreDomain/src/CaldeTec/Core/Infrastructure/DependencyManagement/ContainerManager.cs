using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Autofac;
using Autofac.Core.Lifetime;

namespace CaldeTec.Core.Infrastructure.DependencyManagement
{
    /// <summary>
    /// Resolves services from the Autofac container, in the current web request's scope when there is one
    /// </summary>
    public partial class ContainerManager
    {
        #region Fields

        /// <summary>
        /// Key of HttpContext.Items under which the request's lifetime scope is kept; dispose it at the end of the request
        /// </summary>
        public static readonly string RequestScopeKey = MatchingScopeLifetimeTags.RequestLifetimeScopeTag.ToString();

        private readonly IContainer _container;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="container">Container</param>
        public ContainerManager(IContainer container)
        {
            _container = container;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resolve a service
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="key">Key of a named registration; empty for the default one</param>
        /// <param name="scope">Scope; null to use the current one</param>
        /// <returns>Resolved service</returns>
        public virtual T Resolve<T>(string key = "", ILifetimeScope scope = null) where T : class
        {
            scope = scope ?? Scope();
            return string.IsNullOrEmpty(key) ? scope.Resolve<T>() : scope.ResolveKeyed<T>(key);
        }

        /// <summary>
        /// Resolve a service
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="scope">Scope; null to use the current one</param>
        /// <returns>Resolved service</returns>
        public virtual object Resolve(Type type, ILifetimeScope scope = null)
        {
            return (scope ?? Scope()).Resolve(type);
        }

        /// <summary>
        /// Resolve all registrations of a service
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="key">Key of named registrations; empty for the default ones</param>
        /// <param name="scope">Scope; null to use the current one</param>
        /// <returns>Resolved services</returns>
        public virtual T[] ResolveAll<T>(string key = "", ILifetimeScope scope = null)
        {
            scope = scope ?? Scope();
            return string.IsNullOrEmpty(key)
                ? scope.Resolve<IEnumerable<T>>().ToArray()
                : scope.ResolveKeyed<IEnumerable<T>>(key).ToArray();
        }

        /// <summary>
        /// Resolve a service if it is registered
        /// </summary>
        /// <param name="serviceType">Type</param>
        /// <param name="scope">Scope; null to use the current one</param>
        /// <returns>Resolved service, or null</returns>
        public virtual object ResolveOptional(Type serviceType, ILifetimeScope scope = null)
        {
            return (scope ?? Scope()).ResolveOptional(serviceType);
        }

        /// <summary>
        /// Create an instance of a type that is not registered, filling its constructor from the container
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="scope">Scope; null to use the current one</param>
        /// <returns>Instance</returns>
        public virtual object ResolveUnregistered(Type type, ILifetimeScope scope = null)
        {
            scope = scope ?? Scope();
            Exception innerException = null;
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                try
                {
                    var parameters = constructor.GetParameters().Select(p => scope.Resolve(p.ParameterType)).ToArray();
                    return constructor.Invoke(parameters);
                }
                catch (Exception ex)
                {
                    innerException = ex;
                }
            }
            throw new AppException("No constructor of " + type.FullName + " was found that has all the dependencies satisfied.", innerException);
        }

        /// <summary>
        /// Get the current scope: the web request's scope inside a request; outside one (background
        /// tasks, tests) a new scope, so that each caller gets its own per-scope services
        /// </summary>
        /// <returns>Scope</returns>
        public virtual ILifetimeScope Scope()
        {
            var httpContext = HttpContext.Current;
            if (httpContext == null)
                return _container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag);

            var scope = httpContext.Items[RequestScopeKey] as ILifetimeScope;
            if (scope == null)
            {
                scope = _container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag);
                httpContext.Items[RequestScopeKey] = scope;
            }
            return scope;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the container
        /// </summary>
        public IContainer Container
        {
            get { return _container; }
        }

        #endregion
    }
}
