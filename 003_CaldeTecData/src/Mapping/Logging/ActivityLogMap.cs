/*
 * Configures how ActivityLog is stored: key, and required links to its type and user.
 */
using CaldeTec.Core.Domain.Logging;

namespace CaldeTec.Data.Mapping.Logging
{
    /// <summary>
    /// User activity entries.
    /// </summary>
    public class ActivityLogMap : AppEntityTypeConfiguration<ActivityLog>
    {
        /// <summary>
        /// Maps the entity.
        /// </summary>
        public ActivityLogMap()
        {
            HasKey(x => x.Id);
            // HasRequired makes ActivityLogTypeId a non-null foreign key. WithMany() with no
            // argument means ActivityLogType has no collection of its entries.
            HasRequired(x => x.ActivityLogType).WithMany().HasForeignKey(x => x.ActivityLogTypeId);
            HasRequired(x => x.User).WithMany().HasForeignKey(x => x.UserId);
        }
    }
}
