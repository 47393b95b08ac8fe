using System;
using System.Linq;
using Autofac;
using CaldeTec.Core.Configuration;
using CaldeTec.Core.Infrastructure.DependencyManagement;

namespace CaldeTec.Core.Infrastructure
{
    /// <summary>
    /// The engine: builds the container from the dependency registrars and runs the startup tasks
    /// </summary>
    public partial class AppEngine : IEngine
    {
        #region Fields

        private ContainerManager _containerManager;

        #endregion

        #region Methods

        /// <summary>
        /// Builds the container from every IDependencyRegistrar, by Order
        /// </summary>
        /// <param name="config">Config</param>
        protected virtual void RegisterDependencies(AppConfig config)
        {
            var builder = new ContainerBuilder();
            var typeFinder = new AppDomainTypeFinder();

            builder.RegisterInstance(config).As<AppConfig>().SingleInstance();
            builder.RegisterInstance(this).As<IEngine>().SingleInstance();
            builder.RegisterInstance(typeFinder).As<ITypeFinder>().SingleInstance();

            var registrars = typeFinder.FindClassesOfType<IDependencyRegistrar>()
                .Select(type => (IDependencyRegistrar)Activator.CreateInstance(type))
                .OrderBy(registrar => registrar.Order);
            foreach (var registrar in registrars)
                registrar.Register(builder, typeFinder, config);

            _containerManager = new ContainerManager(builder.Build());
        }

        /// <summary>
        /// Runs every IStartupTask, by Order
        /// </summary>
        protected virtual void RunStartupTasks()
        {
            var typeFinder = _containerManager.Resolve<ITypeFinder>();
            var tasks = typeFinder.FindClassesOfType<IStartupTask>()
                .Select(type => (IStartupTask)_containerManager.ResolveUnregistered(type))
                .OrderBy(task => task.Order);
            foreach (var task in tasks)
                task.Execute();
        }

        /// <summary>
        /// Initialize components and plugins
        /// </summary>
        /// <param name="config">Config</param>
        public void Initialize(AppConfig config)
        {
            RegisterDependencies(config);
            RunStartupTasks();
        }

        /// <summary>
        /// Resolve dependency
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="key">Key of a named registration; empty for the default one</param>
        /// <param name="scope">Scope; null to use the current one</param>
        /// <returns>Resolved service</returns>
        public T Resolve<T>(string key = "", ILifetimeScope scope = null) where T : class
        {
            return ContainerManager.Resolve<T>(key, scope);
        }

        /// <summary>
        /// Resolve dependency
        /// </summary>
        /// <param name="type">Type</param>
        /// <returns>Resolved service</returns>
        public object Resolve(Type type)
        {
            return ContainerManager.Resolve(type);
        }

        /// <summary>
        /// Resolve dependencies
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <returns>Resolved services</returns>
        public T[] ResolveAll<T>()
        {
            return ContainerManager.ResolveAll<T>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Container manager
        /// </summary>
        public ContainerManager ContainerManager
        {
            get { return _containerManager; }
        }

        #endregion
    }
}
