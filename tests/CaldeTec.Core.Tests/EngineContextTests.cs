/*
 * Checks engine start-up. The registrar puts two separate singleton MemoryCacheManager
 * registrations in the container, one plain and one named. The startup task receives the plain
 * cache and marks it, and the test reads that mark back through the engine.
 */
using Autofac;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Configuration;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Infrastructure.DependencyManagement;
using Xunit;

namespace CaldeTec.Core.Tests;

public class TestRegistrar : IDependencyRegistrar
{
    public void Register(ContainerBuilder builder, ITypeFinder typeFinder, AppConfig config)
    {
        builder.RegisterType<MemoryCacheManager>().As<ICacheManager>().SingleInstance();
        builder.RegisterType<MemoryCacheManager>().Named<ICacheManager>("app_cache_static").SingleInstance();
    }

    public int Order => 0;
}

public class TestStartupTask : IStartupTask
{
    private readonly ICacheManager _cacheManager;

    public TestStartupTask(ICacheManager cacheManager)
    {
        _cacheManager = cacheManager;
    }

    public void Execute() => _cacheManager.Set("started", true, 60);

    public int Order => 0;
}

public class EngineContextTests
{
    [Fact]
    public void Initialize_builds_the_container_from_the_registrars_and_runs_the_startup_tasks()
    {
        // Nothing here passes the registrar or the task to the engine, so Initialize has to pick
        // them up itself for these assertions to hold.
        var engine = EngineContext.Initialize(true);

        Assert.Same(engine, EngineContext.Current);
        Assert.True(engine.Resolve<ICacheManager>().Get<bool>("started"));
        // Each registration has its own singleton, so the plain cache and the named cache must be
        // different objects.
        Assert.NotSame(engine.Resolve<ICacheManager>(), engine.ContainerManager.Resolve<ICacheManager>("app_cache_static"));
    }
}
