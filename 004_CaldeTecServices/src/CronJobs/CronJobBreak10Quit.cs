/*
 * Quartz job that runs once a day and closes open ProjectUser rows that started today. It sets
 * their EndDate to 10:00 of the current day, then logs the command's result or the error.
 * CronJobManager reads this class's static name, group and cron fields when it registers the job.
 */
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Data;
using CaldeTec.Services.Logging;
using Quartz;
using System;
using System.Threading.Tasks;

namespace CaldeTec.Services.CronJobs
{
    public class CronJobBreak10Quit : IJob
    {
        public static string JobName = "JobBreak10Quit";
        public static string JobGroup = "CaldeTec";
        public static string TriggerName = "TriggerBreak10Quit";
        public static string TriggerGroup = "CaldeTec";
        /// <summary>
        /// This is a six-field Quartz cron expression: second 0, minute 0, hour 10, any day of the
        /// month, every month, any weekday. The job therefore fires once a day at 10:00 in
        /// scheduler time.
        /// </summary>
        public static string CronExpression = "0 0 10 ? * *";

        async Task IJob.Execute(IJobExecutionContext context)
        {
            var _logger = EngineContext.Current.Resolve<ILogger>();

            try
            {
                var _dbContext = EngineContext.Current.Resolve<IDbContext>();
                DateTime dtSql = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 10, 0, 0);
                var result = _dbContext.ExecuteSqlCommand("UPDATE dbo.ProjectUser SET EndDate = @p0 WHERE StartDate >= @p1 AND EndDate IS NULL"
                    , false, null, new object[] { dtSql, DateTime.Today });

                _logger.InsertLog(LogLevel.Information, $"CronJob Break10Quit executed with result \"{result}\"", "");
            }
            catch (Exception ex)
            {
                _logger.InsertLog(LogLevel.Error, $"CronJob Break10Quit stopped with error: {ex.Message}", ex.ToAllMessages());
            }
        }
    }
}
