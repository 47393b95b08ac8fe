namespace CaldeTec.Services.Helpers
{

    /// <summary>
    /// User agent helper
    /// </summary>
    public interface IUserAgentHelper
    {

        /// <summary>
        /// Gets a value indicating whether request is made by active search engine crawler
        /// </summary>
        /// <returns>Result</returns>
        bool IsSearchEngine();
    }
}
