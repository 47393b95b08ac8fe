/*
 * Starts the default Quartz scheduler and then registers CronJobBreak10Quit. The cron trigger is
 * built from that class's static identity and schedule fields, and Initialize starts the scheduler
 * before the job is defined.
 */
using CaldeTec.Core.Domain.CronJobs;
using CaldeTec.Core.Infrastructure;
using Quartz;
using Quartz.Impl;
using Quartz.Spi;
using System;

namespace CaldeTec.Services.CronJobs
{
    public class CronJobManager
    {

        public static async void Initialize()
        {
            var _scheduler = await StdSchedulerFactory.GetDefaultScheduler();
            await _scheduler.Start();

            DefineJobBreak10Quit(_scheduler);

        }

        private static void DefineJobBreak10Quit(IScheduler scheduler)
        {
            var job10 = JobBuilder.Create<CronJobBreak10Quit>()
            .WithIdentity(CronJobBreak10Quit.JobName, CronJobBreak10Quit.JobGroup)
            .Build();

            // StartNow only sets the earliest time the trigger may fire. The actual fire times
            // still come from the cron expression.
            var trigger10 = TriggerBuilder.Create()
                .WithIdentity(CronJobBreak10Quit.TriggerName, CronJobBreak10Quit.TriggerGroup)
                .StartNow()
                .WithCronSchedule(CronJobBreak10Quit.CronExpression)
                .Build();

            scheduler.ScheduleJob(job10, trigger10);
        }

    }
}
