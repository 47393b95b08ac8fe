/*
 * Describes a scheduled job by its job and trigger names and groups. It also holds a cron
 * expression, the last run time, and enabled and class-initialized flags.
 */
using System;

namespace CaldeTec.Core.Domain.CronJobs
{
    public class CronJob : BaseEntity
    {
        public string JobName { get; set; }
        public string JobGroup { get; set; }
        public string TriggerName { get; set; }
        public string TriggerGroup { get; set; }
        public string CronExpression { get; set; }
        public DateTime? LastRun { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsClassInitialized { get; set; }
       
    }
}
