using System;
using System.Diagnostics;
using System.IO;
using Autofac;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Configuration;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Stores;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Events;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Infrastructure.DependencyManagement;
using CaldeTec.Data;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Events;
using CaldeTec.Services.Security;
using MySql.Data.MySqlClient;

namespace CaldeTec.Services.Tests
{
    /// <summary>
    /// Creates caldetec_test_services anew through the data layer (schema, procedures and seed
    /// rows), starts the engine and the SMTP and exchange-rate stand-ins.
    /// </summary>
    public class TestDatabase
    {
        public const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=caldetec_test_services;Uid=caldetec;Pwd=caldetec;";

        public TestDatabase()
        {
            using (var connection = new MySqlConnection(AppCollationInterceptor.AddTo("Server=127.0.0.1;Port=3306;Uid=caldetec;Pwd=caldetec;")))
            {
                connection.Open();
                new MySqlCommand("DROP DATABASE IF EXISTS caldetec_test_services", connection).ExecuteNonQuery();
            }
            new MariaDbDataProvider().InitDatabase(ConnectionString);
            EngineContext.Initialize(true);
            StartStandIn("Smtp");
            StartStandIn("ExchangeRates");
        }

        /// <summary>
        /// Runs the start script of a stand-in of stubs/ (it does nothing when the server answers)
        /// </summary>
        private static void StartStandIn(string name)
        {
            var folder = new FileInfo(typeof(TestDatabase).Assembly.Location).Directory;
            while (!File.Exists(Path.Combine(folder.FullName, "stubs", name, "start.sh")))
                folder = folder.Parent;
            using (var start = Process.Start(new ProcessStartInfo("bash", Path.Combine(folder.FullName, "stubs", name, "start.sh")) { UseShellExecute = false }))
                start.WaitForExit(180000);
        }
    }

    /// <summary>
    /// The work and store context of the tests: no user, the language a test sets, no store
    /// </summary>
    public class TestWorkContext : IWorkContext, IStoreContext
    {
        public static readonly TestWorkContext Instance = new TestWorkContext();
        public User CurrentUser { get; set; }
        public Language WorkingLanguage { get; set; }
        public Currency WorkingCurrency { get; set; }
        public Store CurrentStore { get; set; }
    }

    /// <summary>
    /// A consumer of inserted countries, as the web program's cache consumers are
    /// </summary>
    public class CountryConsumer : IConsumer<EntityInserted<Country>>
    {
        public static readonly CountryConsumer Instance = new CountryConsumer();
        public Country Last { get; private set; }
        public void HandleEvent(EntityInserted<Country> eventMessage) => Last = eventMessage.Entity;
    }

    /// <summary>
    /// Registers what the web program's registrar registers for these services: the data layer on
    /// the test database, the cache, the work context, the settings, and every service class.
    /// The e-mail and exchange-rate tests use the stand-ins stubs/Smtp and stubs/ExchangeRates.
    /// </summary>
    public class TestDependencyRegistrar : IDependencyRegistrar
    {
        public void Register(ContainerBuilder builder, ITypeFinder typeFinder, AppConfig config)
        {
            builder.Register(c => new AppObjectContext(TestDatabase.ConnectionString)).As<IDbContext>().SingleInstance();
            builder.RegisterGeneric(typeof(EfRepository<>)).As(typeof(IRepository<>));
            builder.RegisterType<MariaDbDataProvider>().As<IDataProvider>();
            builder.RegisterType<MemoryCacheManager>().As<ICacheManager>().Named<ICacheManager>("app_cache_static").SingleInstance();
            builder.RegisterInstance(TestWorkContext.Instance).As<IWorkContext>().As<IStoreContext>();
            builder.RegisterType<WebHelper>().As<IWebHelper>();
            foreach (var settingsType in typeFinder.FindClassesOfType<ISettings>())
                builder.Register(c => typeof(ISettingService).GetMethod("LoadSetting").MakeGenericMethod(settingsType).Invoke(c.Resolve<ISettingService>(), null))
                    .As(settingsType).InstancePerDependency();
            builder.RegisterAssemblyTypes(typeof(PermissionService).Assembly).AsImplementedInterfaces();
            builder.RegisterInstance(CountryConsumer.Instance).As<IConsumer<EntityInserted<Country>>>();
        }

        public int Order => 0;
    }
}
