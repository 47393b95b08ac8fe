using CaldeTec.Core.Domain.Tasks;

namespace CaldeTec.Data.Mapping.Tasks
{
    /// <summary>
    /// Mapping class
    /// </summary>
    public class ScheduleTaskMap : AppEntityTypeConfiguration<ScheduleTask>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public ScheduleTaskMap()
        {
            //Primary Key
            HasKey(t => t.Id);
            //Properties
            Property(t => t.Name).IsRequired();
            // Name and Type are required but have no maximum length here, so the default column
            // size applies.
            Property(t => t.Type).IsRequired();
        }
    }
}
