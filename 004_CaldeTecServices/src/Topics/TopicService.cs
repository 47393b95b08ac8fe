/*
 * Reads and writes Topic entities through a repository, caching the lookup by id and the full
 * sorted list under keys that share one prefix. Each insert, update or delete writes to the
 * repository first, then clears every cached key with that prefix so later reads reload, and
 * finally publishes the matching entity event. Lookup by system name skips the cache.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Topics;
using CaldeTec.Services.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Topics
{
    public class TopicService : ITopicService
    {
        #region Constants

        /// <summary>
        /// Single key for the whole sorted list built by GetAllTopics.
        /// </summary>
        private const string TOPICS_ALL_KEY = "CaldeTec.topics.all";
        /// <summary>
        /// Per-topic key filled by string.Format, so id 5 gives CaldeTec.topics.id-5.
        /// </summary>
        private const string TOPICS_BY_ID_KEY = "CaldeTec.topics.id-{0}";
        /// <summary>
        /// Prefix shared by both keys above, so one RemoveByPattern call drops the list and every
        /// cached topic.
        /// </summary>
        private const string TOPICS_PATTERN_KEY = "CaldeTec.topics.";

        #endregion

        #region Fields

        private readonly IRepository<Topic> _topicRepository;
        private readonly IWorkContext _workContext;
        private readonly IEventPublisher _eventPublisher;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        public TopicService(IRepository<Topic> topicRepository,
            IWorkContext workContext,
            IEventPublisher eventPublisher,
            ICacheManager cacheManager)
        {
            _topicRepository = topicRepository;
            _workContext = workContext;
            _eventPublisher = eventPublisher;
            _cacheManager = cacheManager;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a topic
        /// </summary>
        /// <param name="topic">Topic</param>
        public virtual void DeleteTopic(Topic topic)
        {
            if (topic == null)
                throw new ArgumentNullException("topic");

            _topicRepository.Delete(topic);

            // The cache is cleared after the delete so the next read misses and reloads; the event
            // is published last, when the cache no longer holds the deleted topic.
            _cacheManager.RemoveByPattern(TOPICS_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityDeleted(topic);
        }

        /// <summary>
        /// Gets a topic by identifier
        /// </summary>
        /// <param name="topicId">Topic identifier</param>
        /// <returns>Topic</returns>
        public virtual Topic GetTopicById(int topicId)
        {
            // Id 0 returns null without touching the cache or the repository.
            if (topicId == 0)
                return null;

            string key = string.Format(TOPICS_BY_ID_KEY, topicId);
            // The repository is queried only when this id's key is not already cached.
            return _cacheManager.Get(key, () =>
            {
                return _topicRepository.GetById(topicId);
            });
        }

        /// <summary>
        /// Gets a topic by system name
        /// </summary>
        /// <param name="systemName">Topic system name</param>
        /// <returns>Topic</returns>
        public virtual Topic GetTopicBySystemName(string systemName)
        {
            // Not cached; when several topics share a system name the one with the lowest Id wins,
            // and ToList loads every match before FirstOrDefault picks it.
            if (string.IsNullOrEmpty(systemName))
                return null;

            //no caching
            return _topicRepository.Table
                .Where(t => t.SystemName == systemName)
                .OrderBy(t => t.Id)
                .ToList().FirstOrDefault();
        }

        /// <summary>
        /// Gets all topics
        /// </summary>
        /// <returns>Topics</returns>
        public virtual IList<Topic> GetAllTopics()
        {
            // Format with no arguments returns the constant unchanged.
            string key = string.Format(TOPICS_ALL_KEY);
            return _cacheManager.Get(key, () =>
            {
                // The cached list is ordered by DisplayOrder, with ties broken by SystemName.
                return _topicRepository.Table
                .OrderBy(t => t.DisplayOrder)
                .ThenBy(t => t.SystemName).ToList();
            });
        }

        /// <summary>
        /// Inserts a topic
        /// </summary>
        /// <param name="topic">Topic</param>
        public virtual void InsertTopic(Topic topic)
        {
            if (topic == null)
                throw new ArgumentNullException("topic");

            _topicRepository.Insert(topic);

            // Same order as DeleteTopic: repository write, cache clear, then the event, so a
            // cached list never lacks the new topic after this returns.
            _cacheManager.RemoveByPattern(TOPICS_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(topic);
        }

        /// <summary>
        /// Updates the topic
        /// </summary>
        /// <param name="topic">Topic</param>
        public virtual void UpdateTopic(Topic topic)
        {
            if (topic == null)
                throw new ArgumentNullException("topic");

            _topicRepository.Update(topic);

            // Clearing by prefix drops both the stale list and this topic's id entry.
            _cacheManager.RemoveByPattern(TOPICS_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityUpdated(topic);
        }
        #endregion
    }
}
