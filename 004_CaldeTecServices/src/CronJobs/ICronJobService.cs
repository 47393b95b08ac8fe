/*
 * Declares storage of CronJob records, with lookup by id or by name and a paged search by job
 * group, trigger name and trigger group.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.CronJobs;

namespace CaldeTec.Services.CronJobs
{
    /// <summary>
    /// Schedule task service
    /// </summary>
    public interface ICronJobService
    {
        void InsertCronJob(CronJob cronJob);

        void UpdateCronJob(CronJob cronJob);

        void DeleteCronJob(CronJob cronJob);

        CronJob GetCronJobById(int cronJobId);

        CronJob GetCronJobByName(string cronJobName);

        /// <summary>
        /// isEnabled and isClassInitialized are plain bools that default to true, so a value is
        /// always passed for them, unlike the string filters, which can stay null.
        /// </summary>
        IPagedList<CronJob> GetAllCronJobs(
            string jobGroup = null, string triggerName = null,
            string triggerGroup = null, bool isEnabled = true,
            bool isClassInitialized = true,
            int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
