using CaldeTec.Core.Domain.Logging;

namespace CaldeTec.Data.Mapping.Logging
{
    /// <summary>
    /// System log entries.
    /// </summary>
    public class LogMap : AppEntityTypeConfiguration<Log>
    {
        /// <summary>
        /// Maps the entity.
        /// </summary>
        public LogMap()
        {
            HasKey(x => x.Id);
            Ignore(x => x.LogLevel);
            HasOptional(x => x.User).WithMany().HasForeignKey(x => x.UserId).WillCascadeOnDelete(true);
        }
    }
}
