using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CaldeTec.Core.Domain.Tasks;

namespace CaldeTec.Services.Tasks
{
    /// <summary>
    /// Schedule task service
    /// </summary>
    public partial interface IScheduleTaskService
    {
        /// <summary>
        /// Gets the tasks that match the filter
        /// </summary>
        IQueryable<ScheduleTask> Get(Expression<Func<ScheduleTask, bool>> filter = null);

        /// <summary>
        /// Gets a task
        /// </summary>
        ScheduleTask GetTaskById(int taskId);

        /// <summary>
        /// Gets all tasks; disabled ones only with showHidden
        /// </summary>
        IList<ScheduleTask> GetAllTasks(bool showHidden = false);

        /// <summary>
        /// Inserts a task
        /// </summary>
        void InsertTask(ScheduleTask task);

        /// <summary>
        /// Updates a task
        /// </summary>
        void UpdateTask(ScheduleTask task);
    }
}
