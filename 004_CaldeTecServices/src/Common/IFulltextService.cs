namespace CaldeTec.Services.Common
{
    /// <summary>
    /// EnableFullText and DisableFullText return nothing, so the outcome shows only through a later
    /// IsFullTextSupported call.
    /// </summary>
    public interface IFulltextService
    {
        /// <summary>
        /// Returns a value indicating whether full-text is supported
        /// </summary>
        /// <returns>A value indicating whether full-text is supported</returns>
        bool IsFullTextSupported();

        /// <summary>
        /// Enables full-text support
        /// </summary>
        void EnableFullText();

        /// <summary>
        /// Disables full-text support
        /// </summary>
        void DisableFullText();
    }
}
