using System;

namespace CaldeTec.Core.Caching
{
    /// <summary>
    /// Extensions of the cache manager
    /// </summary>
    public static class CacheExtensions
    {
        /// <summary>
        /// Default cache time in minutes
        /// </summary>
        public const int DefaultCacheTime = 60;

        /// <summary>
        /// Gets a cached item; on a miss loads it with acquire and caches it
        /// </summary>
        /// <typeparam name="T">Type of cached item</typeparam>
        /// <param name="cacheManager">Cache manager</param>
        /// <param name="key">Cache key</param>
        /// <param name="acquire">Function to load the item when it is not cached yet</param>
        /// <returns>Cached item</returns>
        public static T Get<T>(this ICacheManager cacheManager, string key, Func<T> acquire)
        {
            return Get(cacheManager, key, DefaultCacheTime, acquire);
        }

        /// <summary>
        /// Gets a cached item; on a miss loads it with acquire and caches it
        /// </summary>
        /// <typeparam name="T">Type of cached item</typeparam>
        /// <param name="cacheManager">Cache manager</param>
        /// <param name="key">Cache key</param>
        /// <param name="cacheTime">Cache time in minutes (0 - do not cache)</param>
        /// <param name="acquire">Function to load the item when it is not cached yet</param>
        /// <returns>Cached item</returns>
        public static T Get<T>(this ICacheManager cacheManager, string key, int cacheTime, Func<T> acquire)
        {
            if (cacheManager.IsSet(key))
                return cacheManager.Get<T>(key);

            var result = acquire();
            if (cacheTime > 0)
                cacheManager.Set(key, result, cacheTime);
            return result;
        }
    }
}
