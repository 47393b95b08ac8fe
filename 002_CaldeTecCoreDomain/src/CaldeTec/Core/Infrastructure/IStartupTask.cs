using CaldeTec.Core.Configuration;

namespace CaldeTec.Core.Infrastructure
{
    /// <summary>
    /// Interface for tasks that are executed during the application's startup.
    /// </summary>
    public interface IStartupTask
    {
        /// <summary>
        /// Executes the task.
        /// </summary>
        void Execute();

        /// <summary>
        /// The order of the startup task. Lower numbers are executed first.
        /// </summary>
        int Order { get; }
    }
}
