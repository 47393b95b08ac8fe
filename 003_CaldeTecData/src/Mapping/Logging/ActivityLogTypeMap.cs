using CaldeTec.Core.Domain.Logging;

namespace CaldeTec.Data.Mapping.Logging
{
    /// <summary>
    /// Kinds of user activity.
    /// </summary>
    public class ActivityLogTypeMap : AppEntityTypeConfiguration<ActivityLogType>
    {
        /// <summary>
        /// Maps the entity.
        /// </summary>
        public ActivityLogTypeMap()
        {
            HasKey(x => x.Id);
        }
    }
}
