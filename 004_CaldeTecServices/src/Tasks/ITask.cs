/*
 * Declares a single parameterless Execute method that a runnable task implements.
 */
namespace CaldeTec.Services.Tasks
{
    public interface ITask
    {
        void Execute();
    }
}
