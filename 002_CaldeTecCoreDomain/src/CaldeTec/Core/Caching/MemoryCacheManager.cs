using System;
using System.Linq;
using System.Runtime.Caching;
using System.Text.RegularExpressions;

namespace CaldeTec.Core.Caching
{
    /// <summary>
    /// Cache manager on a MemoryCache; entries live until they expire or are removed
    /// </summary>
    public partial class MemoryCacheManager : ICacheManager
    {
        #region Fields

        private readonly MemoryCache _cache;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor: a cache of its own
        /// </summary>
        public MemoryCacheManager()
            : this(new MemoryCache("app_cache_" + Guid.NewGuid().ToString("N")))
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="cache">The cache to hold the entries</param>
        public MemoryCacheManager(MemoryCache cache)
        {
            _cache = cache;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the value associated with the specified key
        /// </summary>
        /// <typeparam name="T">Type of the value</typeparam>
        /// <param name="key">Key of the value to get</param>
        /// <returns>The value, or the default of T when the key is not cached</returns>
        public virtual T Get<T>(string key)
        {
            var value = _cache[key];
            return value is T typed ? typed : default(T);
        }

        /// <summary>
        /// Adds the specified key and object to the cache
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="data">Data</param>
        /// <param name="cacheTime">Cache time in minutes</param>
        public virtual void Set(string key, object data, int cacheTime)
        {
            if (data == null)
                return;

            var policy = new CacheItemPolicy { AbsoluteExpiration = DateTime.Now.AddMinutes(cacheTime) };
            _cache.Set(new CacheItem(key, data), policy);
        }

        /// <summary>
        /// Gets a value indicating whether the value associated with the specified key is cached
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns>Result</returns>
        public virtual bool IsSet(string key)
        {
            return _cache.Contains(key);
        }

        /// <summary>
        /// Removes the value with the specified key from the cache
        /// </summary>
        /// <param name="key">Key</param>
        public virtual void Remove(string key)
        {
            _cache.Remove(key);
        }

        /// <summary>
        /// Removes the items whose keys match the pattern
        /// </summary>
        /// <param name="pattern">Regular expression, matched against each key</param>
        public virtual void RemoveByPattern(string pattern)
        {
            var regex = new Regex(pattern, RegexOptions.Singleline | RegexOptions.Compiled | RegexOptions.IgnoreCase);
            foreach (var key in _cache.Select(item => item.Key).Where(key => regex.IsMatch(key)).ToList())
                Remove(key);
        }

        /// <summary>
        /// Clear all cache data
        /// </summary>
        public virtual void Clear()
        {
            foreach (var key in _cache.Select(item => item.Key).ToList())
                Remove(key);
        }

        #endregion
    }
}
