using System;
using System.Collections.Generic;
using System.Threading;

namespace CaldeTec.Services.Tasks
{
    /// <summary>
    /// Runs its tasks one after another every Seconds seconds (once only when RunOnlyOnce)
    /// </summary>
    public partial class TaskThread : IDisposable
    {
        #region Fields

        private Timer _timer;
        private bool _disposed;
        private readonly Dictionary<string, Task> _tasks;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public TaskThread()
        {
            this._tasks = new Dictionary<string, Task>();
            this.Seconds = 10 * 60;
        }

        #endregion

        #region Utilities

        private void Run()
        {
            if (Seconds <= 0)
                return;

            this.IsRunning = true;
            foreach (var task in this._tasks.Values)
                task.Execute();
            this.IsRunning = false;
        }

        private void TimerHandler(object state)
        {
            this._timer.Change(-1, -1);
            this.Run();
            if (this.RunOnlyOnce)
                this.Dispose();
            else
                this._timer.Change(this.Interval, this.Interval);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disposes the thread's timer
        /// </summary>
        public void Dispose()
        {
            if (this._timer != null && !this._disposed)
            {
                lock (this)
                {
                    this._timer.Dispose();
                    this._timer = null;
                    this._disposed = true;
                }
            }
        }

        /// <summary>
        /// Arms the timer: the first run comes after one interval
        /// </summary>
        public void InitTimer()
        {
            if (this._timer == null)
                this._timer = new Timer(new TimerCallback(this.TimerHandler), null, this.Interval, this.Interval);
        }

        /// <summary>
        /// Adds a task to the thread
        /// </summary>
        public void AddTask(Task task)
        {
            if (!this._tasks.ContainsKey(task.Name))
                this._tasks.Add(task.Name, task);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Interval in seconds
        /// </summary>
        public int Seconds { get; set; }

        /// <summary>
        /// Whether the thread runs its tasks once only
        /// </summary>
        public bool RunOnlyOnce { get; set; }

        /// <summary>
        /// Whether the tasks are running now
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// The tasks of the thread
        /// </summary>
        public IList<Task> Tasks => new List<Task>(this._tasks.Values);

        /// <summary>
        /// Interval in milliseconds
        /// </summary>
        public int Interval => this.Seconds * 1000;

        #endregion
    }
}
