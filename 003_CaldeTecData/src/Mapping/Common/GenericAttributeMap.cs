using CaldeTec.Core.Domain.Common;

namespace CaldeTec.Data.Mapping.Common
{
    /// <summary>
    /// GenericAttribute entity configuration
    /// </summary>
    public class GenericAttributeMap : AppEntityTypeConfiguration<GenericAttribute>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public GenericAttributeMap()
        {
            // Table Primary Key
            HasKey(ga => ga.Id);

            // Properties
            Property(ga => ga.KeyGroup).IsRequired().HasMaxLength(400);
            // KeyGroup and Key are each capped at 400 characters; this map sets no unique index on
            // the pair, so duplicates are allowed.
            Property(ga => ga.Key).IsRequired().HasMaxLength(400);
            // Value is required but has no length limit, so null is rejected and an empty string
            // is allowed.
            Property(ga => ga.Value).IsRequired();
        }
    }
}
