/*
 * CRUD and lookup service for CronJob records, backed by a repository, a cache and an event
 * publisher. Every write goes to the repository first, then clears cached entries under the
 * TMS.CronJobs. prefix, then publishes the matching entity event. Lookups by id or name are cached
 * per key, and later reads reload from the store once the cache is cleared. The filtered, paged
 * listing always queries the repository directly.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.CronJobs;
using CaldeTec.Services.Events;
using System;
using System.Linq;

namespace CaldeTec.Services.CronJobs
{
    public class CronJobService : ICronJobService
    {
        #region Constants

        /// <summary>
        /// These are cache key templates, and {0} receives the id or the name. Both share the
        /// prefix held in CRONJOB_PATTERN_KEY, so one RemoveByPattern call drops every cached cron
        /// job.
        /// </summary>
        private const string CRONJOB_BY_ID_KEY = "TMS.CronJobs.id-{0}";
        private const string CRONJOB_BY_NAME_KEY = "TMS.CronJobs.name-{0}";
        private const string CRONJOB_PATTERN_KEY = "TMS.CronJobs.";

        #endregion

        #region Fields

        private readonly IRepository<CronJob> _cronJobRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;
        
        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="cronJobRepository">CronJob repository</param>
        /// <param name="cacheManager">Cache manager</param>
        /// <param name="eventPublisher">Event publisher</param>
        public CronJobService(IRepository<CronJob> cronJobRepository, ICacheManager cacheManager, IEventPublisher eventPublisher)
        {
            _cronJobRepository = cronJobRepository;
            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts an cronJob
        /// </summary>
        /// <param name="cronJob">CronJob</param>
        public void InsertCronJob(CronJob cronJob)
        {
            if (cronJob == null)
                throw new ArgumentNullException("cronJob");

            _cronJobRepository.Insert(cronJob);

            // Clearing the cache after the insert stops cached lookups from serving data older
            // than the store. Because the pattern is the shared prefix of both key templates,
            // every cached cron job is dropped, not only this one.
            _cacheManager.RemoveByPattern(CRONJOB_PATTERN_KEY);

            _eventPublisher.EntityInserted(cronJob);
        }

        /// <summary>
        /// Updates the cronJob
        /// </summary>
        /// <param name="cronJob">CronJob</param>
        public void UpdateCronJob(CronJob cronJob)
        {
            if (cronJob == null)
                throw new ArgumentNullException("cronJob");

            _cronJobRepository.Update(cronJob);

            _cacheManager.RemoveByPattern(CRONJOB_PATTERN_KEY);

            _eventPublisher.EntityUpdated(cronJob);
        }

        /// <summary>
        /// Deletes an cronJob
        /// </summary>
        /// <param name="cronJob">CronJob</param>
        public void DeleteCronJob(CronJob cronJob)
        {
            if (cronJob == null)
                throw new ArgumentNullException("cronJob");

            _cronJobRepository.Delete(cronJob);

            _cacheManager.RemoveByPattern(CRONJOB_PATTERN_KEY);

            _eventPublisher.EntityDeleted(cronJob);
        }

        /// <summary>
        /// Gets an cronJob
        /// </summary>
        /// <param name="cronJobId">The cronJob identifier</param>
        /// <returns>An cronJob</returns>
        public CronJob GetCronJobById(int cronJobId)
        {
            // Ids of zero or below return null without touching the cache or the repository. For
            // example, id 7 is cached under TMS.CronJobs.id-7.
            if (cronJobId <= 0)
                return null;

            string key = string.Format(CRONJOB_BY_ID_KEY, cronJobId);
            // On a cache miss, the lambda loads the entity by its primary key.
            return _cacheManager.Get(key, () => { return _cronJobRepository.GetById(cronJobId); });
        }

        /// <summary>
        /// Gets an cronJob by its job name
        /// </summary>
        /// <param name="cronJobName">Job name</param>
        /// <returns>An cronJob</returns>
        public CronJob GetCronJobByName(string cronJobName)
        {
            // Null, empty or whitespace names return null. The JobName match is exact, and if
            // several rows share a name, the first row the store returns is the one taken and
            // cached.
            if (String.IsNullOrWhiteSpace(cronJobName))
                return null;

            string key = string.Format(CRONJOB_BY_NAME_KEY, cronJobName);
            return _cacheManager.Get(key, () => { return _cronJobRepository.Table.FirstOrDefault(x => x.JobName == cronJobName); });
        }

        /// <summary>
        /// Gets all cronJobes
        /// </summary>
        /// <returns>Cron job collection</returns>
        public IPagedList<CronJob> GetAllCronJobs(string jobGroup = null,
                                         string triggerName = null, string triggerGroup = null,
                                         bool isEnabled = true, bool isClassInitialized = true,
                                         int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Each filter narrows one IQueryable, so all of them run as a single query. isEnabled
            // and isClassInitialized default to true, so by default only enabled, initialized jobs
            // appear. Passing false drops that filter; it does not select the rows where the flag
            // is false.
            var query = _cronJobRepository.Table;

            if (isEnabled)
                query = query.Where(x => x.IsEnabled == true);

            if (isClassInitialized)
                query = query.Where(x => x.IsClassInitialized == true);

            // Text filters are substring matches and are skipped when the argument is null or
            // whitespace.
            if (!String.IsNullOrWhiteSpace(jobGroup))
                query = query.Where(x => x.JobGroup.Contains(jobGroup));

            if (!String.IsNullOrWhiteSpace(triggerName))
                query = query.Where(x => x.TriggerName.Contains(triggerName));

            if (!String.IsNullOrWhiteSpace(triggerGroup))
                query = query.Where(x => x.TriggerGroup.Contains(triggerGroup));

            // Ordering by JobName happens before PagedList applies pageIndex and pageSize, so each
            // page has a fixed order. The int.MaxValue default returns every match on one page.
            query = query.OrderBy(x => x.JobName);
            var cronJobes = new PagedList<CronJob>(query, pageIndex, pageSize);

            return cronJobes;
        }



        #endregion
    }
}
