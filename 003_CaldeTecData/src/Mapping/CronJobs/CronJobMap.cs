/*
 * Maps the CronJob entity for Entity Framework: Id is the key, and the job, trigger and cron
 * expression columns are all non-null with fixed length caps.
 */
using CaldeTec.Core.Domain.CronJobs;

namespace CaldeTec.Data.Mapping.CronJobs
{
    public class CronJobMap : AppEntityTypeConfiguration<CronJob>
    {
        public CronJobMap()
        {
            HasKey(x => x.Id);

            Property(x => x.JobName).IsRequired().HasMaxLength(100);
            Property(x => x.JobGroup).IsRequired().HasMaxLength(100);
            Property(x => x.TriggerName).IsRequired().HasMaxLength(100);
            Property(x => x.TriggerGroup).IsRequired().HasMaxLength(100);
            Property(x => x.CronExpression).IsRequired().HasMaxLength(500);
        }
    }
}
