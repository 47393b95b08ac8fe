using CaldeTec.Core.Domain.Topics;
using System.Collections.Generic;

namespace CaldeTec.Services.Topics
{
    /// <summary>
    /// Topic template service
    /// </summary>
    public interface ITopicTemplateService
    {
        /// <summary>
        /// Delete topic template
        /// </summary>
        /// <param name="topicTemplate">Topic template</param>
        void DeleteTopicTemplate(TopicTemplate topicTemplate);

        /// <summary>
        /// Gets all topic templates
        /// </summary>
        /// <returns>Topic template collection</returns>
        IList<TopicTemplate> GetAllTopicTemplates();

        /// <summary>
        /// Gets a topic template
        /// </summary>
        /// <param name="topicTemplateId">Topic template identifier</param>
        /// <returns>Topic template</returns>
        TopicTemplate GetTopicTemplateById(int topicTemplateId);

        /// <summary>
        /// Inserts topic template
        /// </summary>
        /// <param name="topicTemplate">Topic template</param>
        void InsertTopicTemplate(TopicTemplate topicTemplate);

        /// <summary>
        /// Updates the topic template
        /// </summary>
        /// <param name="topicTemplate">Topic template</param>
        void UpdateTopicTemplate(TopicTemplate topicTemplate);
    }
}
