using CaldeTec.Core.Domain.Topics;
using System.Collections.Generic;

namespace CaldeTec.Services.Topics
{
    /// <summary>
    /// Topic service interface
    /// </summary>
    public interface ITopicService
    {
        /// <summary>
        /// Delete topic
        /// </summary>
        /// <param name="topic">Topic</param>
        void DeleteTopic(Topic topic);       

        /// <summary>
        /// Gets a topic
        /// </summary>
        /// <param name="topicId">Topic identifier</param>
        /// <returns>Topic</returns>
        Topic GetTopicById(int topicId);

        /// <summary>
        /// Gets a topic
        /// </summary>
        /// <param name="systemName">Topic system name</param>
        /// <returns>Topic</returns>
        Topic GetTopicBySystemName(string systemName);

        /// <summary>
        /// Gets all topics
        /// </summary>
        /// <returns>Topics</returns>
        IList<Topic> GetAllTopics();

        /// <summary>
        /// Inserts a topic
        /// </summary>
        /// <param name="topic">Topic</param>
        void InsertTopic(Topic topic);

        /// <summary>
        /// Updates the topic
        /// </summary>
        /// <param name="topic">Topic</param>
        void UpdateTopic(Topic topic);
    }
}
