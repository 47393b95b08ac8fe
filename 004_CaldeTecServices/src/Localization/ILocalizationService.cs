namespace CaldeTec.Services.Localization
{
    /// <summary>
    /// Localization manager: the texts of the locale string resources
    /// </summary>
    public partial interface ILocalizationService
    {
        /// <summary>
        /// Gets a resource string in the working language; a key with no resource comes back as the key
        /// </summary>
        /// <param name="resourceKey">Resource key</param>
        /// <returns>Resource string</returns>
        string GetResource(string resourceKey);

        /// <summary>
        /// Gets a resource string in the given language; a key with no resource comes back as the key
        /// </summary>
        /// <param name="resourceKey">Resource key</param>
        /// <param name="languageId">Language identifier</param>
        /// <returns>Resource string</returns>
        string GetResource(string resourceKey, int languageId);
    }
}
