using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Web;
using Autofac;
using Autofac.Builder;
using Autofac.Integration.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Configuration;
using CaldeTec.Core.Data;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Infrastructure.DependencyManagement;
using CaldeTec.Data;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Events;
using CaldeTec.Services.Tasks;
using FluentValidation;

namespace CaldeTec.Web.Framework
{
    /// <summary>
    /// The framework's dependency registrar (before the web registrar): data layer, every service of
    /// the services part, caches, settings, contexts of the request, event consumers, validators and controllers
    /// </summary>
    public partial class DependencyRegistrar : IDependencyRegistrar
    {
        #region Fields

        /// <summary>
        /// Name of the connection string in Web.config
        /// </summary>
        public const string ConnectionStringName = "CaldeTec";

        #endregion

        #region Utilities

        /// <summary>
        /// Whether an interface of a services-part class is one it is registered under
        /// </summary>
        /// <param name="type">Interface</param>
        /// <returns>Result</returns>
        protected virtual bool IsServiceInterface(Type type)
        {
            return type.Namespace != null && type.Namespace.StartsWith("CaldeTec.")
                && type != typeof(ITask) && type != typeof(ISettings) && type != typeof(IStartupTask)
                && type != typeof(IDependencyRegistrar)
                && !(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IConsumer<>));
        }

        /// <summary>
        /// Registers a settings class, loaded through ISettingService in each scope
        /// </summary>
        /// <typeparam name="TSettings">Settings type</typeparam>
        /// <param name="builder">Container builder</param>
        protected static void RegisterSettings<TSettings>(ContainerBuilder builder) where TSettings : class, ISettings, new()
        {
            builder.Register(c => c.Resolve<ISettingService>().LoadSetting<TSettings>()).As<TSettings>().InstancePerLifetimeScope();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registers the services and interfaces
        /// </summary>
        /// <param name="builder">Container builder</param>
        /// <param name="typeFinder">Type finder</param>
        /// <param name="config">Config</param>
        public virtual void Register(ContainerBuilder builder, ITypeFinder typeFinder, AppConfig config)
        {
            // the request
            // outside a request (background tasks) an empty request stands in: nobody is signed in there
            builder.Register(c => (HttpContextBase)new HttpContextWrapper(HttpContext.Current
                ?? new HttpContext(new HttpRequest(string.Empty, "http://127.0.0.1/", string.Empty), new HttpResponse(TextWriter.Null))))
                .As<HttpContextBase>().InstancePerLifetimeScope();
            builder.RegisterType<WebHelper>().As<IWebHelper>().InstancePerLifetimeScope();
            builder.RegisterType<WebWorkContext>().As<IWorkContext>().InstancePerLifetimeScope();
            builder.RegisterType<WebStoreContext>().As<IStoreContext>().InstancePerLifetimeScope();

            // data
            var connectionString = ConfigurationManager.ConnectionStrings[ConnectionStringName].ConnectionString;
            builder.Register<IDbContext>(c => new AppObjectContext(connectionString)).InstancePerLifetimeScope();
            builder.RegisterGeneric(typeof(EfRepository<>)).As(typeof(IRepository<>)).InstancePerLifetimeScope();
            builder.RegisterType<MariaDbDataProvider>().As<IDataProvider>().InstancePerDependency();

            // caches: the default one lives as long as the request (entities cached there stay attached to
            // the request's context); the named "app_cache_static" one lives as long as the application
            builder.Register(c => new MemoryCache("app_cache_per_request")).Named<MemoryCache>("app_cache_per_request").InstancePerLifetimeScope();
            builder.Register(c => new MemoryCacheManager(c.ResolveNamed<MemoryCache>("app_cache_per_request"))).As<ICacheManager>().InstancePerLifetimeScope();
            builder.Register(c => new MemoryCacheManager(new MemoryCache("app_cache_static"))).Named<ICacheManager>("app_cache_static").SingleInstance();

            // every service of the services part, under its own interfaces
            var servicesAssembly = typeof(IEventPublisher).Assembly;
            builder.RegisterAssemblyTypes(servicesAssembly)
                .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && t.GetInterfaces().Any(IsServiceInterface)
                    && !typeof(ITask).IsAssignableFrom(t))
                .As(t => t.GetInterfaces().Where(IsServiceInterface))
                .InstancePerLifetimeScope();

            // settings
            var registerSettings = typeof(DependencyRegistrar).GetMethod(nameof(RegisterSettings), BindingFlags.NonPublic | BindingFlags.Static);
            foreach (var settingsType in typeFinder.FindClassesOfType<ISettings>().Where(t => t.GetConstructor(Type.EmptyTypes) != null))
                registerSettings.MakeGenericMethod(settingsType).Invoke(null, new object[] { builder });

            // event consumers
            var assemblies = typeFinder.GetAssemblies().ToArray();
            builder.RegisterAssemblyTypes(assemblies)
                .Where(t => !t.IsAbstract && t.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IConsumer<>)))
                .As(t => t.GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IConsumer<>)))
                .InstancePerLifetimeScope();

            // validators, as themselves (the validator factory resolves the [Validator] type)
            builder.RegisterAssemblyTypes(assemblies)
                .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && typeof(IValidator).IsAssignableFrom(t))
                .AsSelf().InstancePerLifetimeScope();

            // controllers
            builder.RegisterControllers(assemblies);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Order of this registrar: before the web application's
        /// </summary>
        public int Order
        {
            get { return 0; }
        }

        #endregion
    }
}
