namespace CaldeTec.Core.Domain.Topics
{
    /// <summary>
    /// View that renders a topic.
    /// </summary>
    public class TopicTemplate : BaseEntity
    {
        public string Name { get; set; }
        public string ViewPath { get; set; }
    }
}
