/*
 * Tests MemoryCacheManager. Removing by pattern must leave other keys in place, and a Get with a
 * loader runs the loader only when the key is missing.
 */
using CaldeTec.Core.Caching;
using Xunit;

namespace CaldeTec.Core.Tests;

public class MemoryCacheManagerTests
{
    [Fact]
    public void RemoveByPattern_drops_only_the_matching_keys()
    {
        var cache = new MemoryCacheManager();
        cache.Set("TMS.cities.all-1", "a", 60);
        cache.Set("TMS.cities.all-2", "b", 60);
        cache.Set("TMS.towns.all-1", "c", 60);

        cache.RemoveByPattern("TMS.cities.");

        Assert.False(cache.IsSet("TMS.cities.all-1"));
        Assert.False(cache.IsSet("TMS.cities.all-2"));
        Assert.Equal("c", cache.Get<string>("TMS.towns.all-1"));
    }

    [Fact]
    public void Get_with_acquire_loads_once_and_then_serves_the_cached_value()
    {
        var cache = new MemoryCacheManager();
        var loads = 0;

        // The first call finds no entry and runs the loader, so loads becomes 1. The second call
        // finds the key and returns 1 without calling the loader again.
        cache.Get("TMS.key", () => ++loads);
        var second = cache.Get("TMS.key", () => ++loads);

        Assert.Equal(1, second);
        Assert.Equal(1, loads);
        Assert.Null(cache.Get<string>("TMS.missing"));
    }
}
