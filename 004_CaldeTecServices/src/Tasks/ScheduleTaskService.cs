using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Tasks;

namespace CaldeTec.Services.Tasks
{
    /// <summary>
    /// Schedule task service over the ScheduleTask rows
    /// </summary>
    public partial class ScheduleTaskService : IScheduleTaskService
    {
        #region Fields

        private readonly IRepository<ScheduleTask> _taskRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public ScheduleTaskService(IRepository<ScheduleTask> taskRepository)
        {
            this._taskRepository = taskRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the tasks that match the filter
        /// </summary>
        public virtual IQueryable<ScheduleTask> Get(Expression<Func<ScheduleTask, bool>> filter = null)
        {
            return filter != null ? _taskRepository.Table.Where(filter) : _taskRepository.Table;
        }

        /// <summary>
        /// Gets a task
        /// </summary>
        public virtual ScheduleTask GetTaskById(int taskId)
        {
            if (taskId == 0)
                return null;

            return _taskRepository.GetById(taskId);
        }

        /// <summary>
        /// Gets all tasks; disabled ones only with showHidden
        /// </summary>
        public virtual IList<ScheduleTask> GetAllTasks(bool showHidden = false)
        {
            var query = _taskRepository.Table;
            if (!showHidden)
                query = query.Where(t => t.Enabled);

            return query.OrderByDescending(t => t.Seconds).ToList();
        }

        /// <summary>
        /// Inserts a task
        /// </summary>
        public virtual void InsertTask(ScheduleTask task)
        {
            if (task == null)
                throw new ArgumentNullException("task");

            _taskRepository.Insert(task);
        }

        /// <summary>
        /// Updates a task
        /// </summary>
        public virtual void UpdateTask(ScheduleTask task)
        {
            if (task == null)
                throw new ArgumentNullException("task");

            _taskRepository.Update(task);
        }

        #endregion
    }
}
