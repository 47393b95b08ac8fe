/*
 * Maps topic templates to the TopicTemplate table, requiring a name and a view path of at most 400
 * characters each.
 */
using CaldeTec.Core.Domain.Topics;

namespace CaldeTec.Data.Mapping.Topics
{
    public partial class TopicTemplateMap : AppEntityTypeConfiguration<TopicTemplate>
    {
        #region Ctor

        public TopicTemplateMap()
        {
            ToTable("TopicTemplate");
            HasKey(t => t.Id);

            //Property: Name
            Property(t => t.Name).IsRequired().HasMaxLength(400);

            //Property: ViewPath
            Property(t => t.ViewPath).IsRequired().HasMaxLength(400);
        }

        #endregion
    }
}
