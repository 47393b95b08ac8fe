/*
 * Provides create, read, update and delete for topic templates against their repository. An entity
 * event is published after each write returns, so subscribers only learn of changes already handed
 * to storage. Every read goes to the repository.
 */
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Topics;
using CaldeTec.Services.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Topics
{
    /// <summary>
    /// Topic template service
    /// </summary>
    public class TopicTemplateService : ITopicTemplateService
    {
        #region Fields

        private readonly IRepository<TopicTemplate> _topicTemplateRepository;
        private readonly IEventPublisher _eventPublisher;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public TopicTemplateService(IRepository<TopicTemplate> topicTemplateRepository,
            IEventPublisher eventPublisher)
        {
            _topicTemplateRepository = topicTemplateRepository;
            _eventPublisher = eventPublisher;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Delete topic template
        /// </summary>
        public virtual void DeleteTopicTemplate(TopicTemplate topicTemplate)
        {
            // Null is rejected before the repository is touched.
            if (topicTemplate == null)
                throw new ArgumentNullException("topicTemplate");

            _topicTemplateRepository.Delete(topicTemplate);
            // The event is published after Delete returns; if the delete throws, no event goes
            // out.
            _eventPublisher.EntityDeleted(topicTemplate);
        }

        /// <summary>
        /// Gets all topic templates
        /// </summary>
        public virtual IList<TopicTemplate> GetAllTopicTemplates()
        {
            // Sorted by Name, so the list comes back in alphabetical order as the database
            // compares names.
            return _topicTemplateRepository.Table.OrderBy(t => t.Name).ToList();
        }

        /// <summary>
        /// Gets a topic template
        /// </summary>
        public virtual TopicTemplate GetTopicTemplateById(int topicTemplateId)
        {
            // Id 0 means no template and returns null without a repository call.
            if (topicTemplateId == 0)
                return null;

            return _topicTemplateRepository.GetById(topicTemplateId);
        }

        /// <summary>
        /// Inserts topic template
        /// </summary>
        public virtual void InsertTopicTemplate(TopicTemplate topicTemplate)
        {
            if (topicTemplate == null)
                throw new ArgumentNullException("topicTemplate");

            _topicTemplateRepository.Insert(topicTemplate);
            // The event follows the insert, so subscribers see the entity as it was stored.
            _eventPublisher.EntityInserted(topicTemplate);
        }

        /// <summary>
        /// Updates the topic template
        /// </summary>
        public virtual void UpdateTopicTemplate(TopicTemplate topicTemplate)
        {
            if (topicTemplate == null)
                throw new ArgumentNullException("topicTemplate");

            // The whole entity is saved as passed, then the update event is published.
            _topicTemplateRepository.Update(topicTemplate);
            _eventPublisher.EntityUpdated(topicTemplate);
        }

        #endregion
    }
}
