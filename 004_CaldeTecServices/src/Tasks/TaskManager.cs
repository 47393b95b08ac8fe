using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Services.Tasks
{
    /// <summary>
    /// This is a process-wide singleton. Initialize builds the threads, and Start then arms their
    /// timers.
    /// </summary>
    public class TaskManager
    {
        private static readonly TaskManager _taskManager = new TaskManager();
        private readonly List<TaskThread> _taskThreads;
        /// <summary>
        /// Tasks with a period of 1800 seconds (30 minutes) or more are candidates for the one-time
        /// catch-up.
        /// </summary>
        private const int _notRunTasksInterval = 1800; //in seconds

        private TaskManager()
        {
            this._taskThreads = new List<TaskThread>();
        }

        public void Initialize()
        {
            // Clearing the list lets a repeated Initialize rebuild it without adding duplicate
            // threads.
            this._taskThreads.Clear();

            //load tasks from DB
            var scheduleTasks = EngineContext.Current.Resolve<IScheduleTaskService>().GetAllTasks(false)
                .OrderBy(x => x.Seconds)
                .ToList();
            //group by threads with the same interval
            foreach (var scheduleTaskGrouped in scheduleTasks.GroupBy(x => x.Seconds))
            {
                //create a thread
                var taskThread = new TaskThread
                {
                    Seconds = scheduleTaskGrouped.Key
                };
                // There is one thread per distinct period. Tasks at 60, 60 and 3600 seconds give
                // two threads.
                foreach (var scheduleTask in scheduleTaskGrouped)
                {
                    var task = new Task(scheduleTask);
                    taskThread.AddTask(task);
                }
                this._taskThreads.Add(taskThread);
            }

            //sometimes a task period could be set to several hours (or even days).
            //in this case a probability that it'll be run is quite small (an application could be restarted)
            //we should manually run non-running tasks
            var notRunScheduleTasks = scheduleTasks.Where(x => x.Seconds >= _notRunTasksInterval)
                .Where(x => !x.LastStart.HasValue || x.LastStart.Value.AddSeconds(x.Seconds) < DateTime.Now)
                .ToList();
            //create a thread for the tasks which weren't run yet
            if (notRunScheduleTasks.Count <= 0)
                return;

            // A 3600-second task last started two hours ago is overdue, and so is one that has
            // never started. Both fire once, 300 seconds after Start.
            var notRunTaskThread = new TaskThread
            {
                RunOnlyOnce = true,
                //we start them with a delay in 5 minutes (just to ensure that the most of them will be already completed.)
                Seconds = 5 * 60
            };
            foreach (var scheduleTask in notRunScheduleTasks)
            {
                var task = new Task(scheduleTask);
                notRunTaskThread.AddTask(task);
            }
            // Overdue tasks also stay in their regular period thread, so each can run from both
            // threads.
            this._taskThreads.Add(notRunTaskThread);
        }

        /// <summary>
        /// Start only arms the threads built by the last Initialize. Before Initialize it does
        /// nothing.
        /// </summary>
        public void Start()
        {
            foreach (var taskThread in this._taskThreads)
            {
                taskThread.InitTimer();
            }
        }

        /// <summary>
        /// Stop the task manager instance
        /// </summary>
        public void Stop()
        {
            foreach (var taskThread in this._taskThreads)
            {
                taskThread.Dispose();
            }
        }

        public static TaskManager Instance => _taskManager;

        /// <summary>
        /// This is a read-only wrapper over the live list, so later changes to the list show
        /// through it.
        /// </summary>
        public IList<TaskThread> TaskThreads => new ReadOnlyCollection<TaskThread>(this._taskThreads);
    }
}
