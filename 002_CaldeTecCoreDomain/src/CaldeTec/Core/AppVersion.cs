namespace CaldeTec.Core
{
    /// <summary>
    /// Version of the application
    /// </summary>
    public static class AppVersion
    {
        /// <summary>
        /// Gets the current version
        /// </summary>
        public const string CurrentVersion = "1.0";
    }
}
