using CaldeTec.Core.Caching;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Tasks;

namespace CaldeTec.Services.Caching
{
    /// <summary>
    /// Represents a task for clearing the cache
    /// </summary>
    public class ClearCacheTask : ITask
    {
        private readonly ILogger _logger;

        public ClearCacheTask(ILogger logger)
        {
            this._logger = logger;
        }

        /// <summary>
        /// Executes a task
        /// </summary>
        public void Execute()
        {
            _logger.Information("Clear cache --> task started.");
            // The static cache is resolved by name from the container on each run, and only that
            // cache is cleared.
            EngineContext.Current.ContainerManager.Resolve<ICacheManager>("app_cache_static").Clear();
        }
    }
}
