/*
 * Maps topics to the Topic table keyed by Id, with every other column left to conventions.
 */
using CaldeTec.Core.Domain.Topics;

namespace CaldeTec.Data.Mapping.Topics
{
    public partial class TopicMap : AppEntityTypeConfiguration<Topic>
    {
        #region Ctor

        public TopicMap()
        {
            ToTable("Topic");
            HasKey(t => t.Id);
        }

        #endregion
    }
}
