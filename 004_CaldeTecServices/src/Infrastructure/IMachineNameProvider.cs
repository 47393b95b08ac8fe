namespace CaldeTec.Services.Infrastructure
{
    /// <summary>
    /// Provides an information about machine
    /// </summary>
    public interface IMachineNameProvider
    {

        /// <summary>
        /// Get the current machine name
        /// </summary>
        /// <returns>Machine name</returns>
        string GetMachineName();
    }
}
