using System;
using Autofac;
using CaldeTec.Core.Domain.Tasks;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Logging;

namespace CaldeTec.Services.Tasks
{
    /// <summary>
    /// A schedule task at run time: creates the ITask named by the row's Type and runs it
    /// </summary>
    public partial class Task
    {
        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public Task(ScheduleTask task)
        {
            this.Id = task.Id;
            this.Type = task.Type;
            this.Enabled = task.Enabled;
            this.Name = task.Name;
        }

        #endregion

        #region Utilities

        private ITask CreateTask(ILifetimeScope scope)
        {
            if (!this.Enabled)
                return null;

            var type = System.Type.GetType(this.Type);
            if (type == null)
                return null;

            var instance = scope.IsRegistered(type)
                ? scope.Resolve(type)
                : EngineContext.Current.ContainerManager.ResolveUnregistered(type, scope);
            return instance as ITask;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Executes the task: LastStart and LastEnd of its row are kept up to date
        /// </summary>
        /// <param name="throwException">Whether an error of the task is thrown on</param>
        /// <param name="dispose">Whether the scope of the task's services is disposed afterwards</param>
        public void Execute(bool throwException = false, bool dispose = true)
        {
            var scope = EngineContext.Current.ContainerManager.Container.BeginLifetimeScope("AutofacWebRequest");
            try
            {
                var scheduleTaskService = scope.Resolve<IScheduleTaskService>();
                var scheduleTask = scheduleTaskService.GetTaskById(this.Id);

                try
                {
                    var task = CreateTask(scope);
                    if (task == null)
                        return;

                    this.LastStart = DateTime.Now;
                    if (scheduleTask != null)
                    {
                        scheduleTask.LastStart = this.LastStart;
                        scheduleTaskService.UpdateTask(scheduleTask);
                    }

                    task.Execute();
                    this.LastEnd = DateTime.Now;
                }
                catch (Exception exc)
                {
                    this.LastEnd = DateTime.Now;

                    scope.Resolve<ILogger>().Error(string.Format("Error while running the '{0}' schedule task. {1}", this.Name, exc.Message), exc);
                    if (throwException)
                        throw;
                }

                if (scheduleTask != null)
                {
                    scheduleTask.LastEnd = this.LastEnd;
                    scheduleTaskService.UpdateTask(scheduleTask);
                }
            }
            finally
            {
                if (dispose)
                    scope.Dispose();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Time when the task was run last
        /// </summary>
        public DateTime? LastStart { get; private set; }

        /// <summary>
        /// Time when the task ended last
        /// </summary>
        public DateTime? LastEnd { get; private set; }

        /// <summary>
        /// Identifier of the task's row
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Type of the ITask: "Namespace.Class, Assembly"
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// Whether the task runs
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; private set; }

        #endregion
    }
}
