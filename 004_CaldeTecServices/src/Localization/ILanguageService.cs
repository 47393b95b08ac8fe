using CaldeTec.Core.Domain.Localization;
using System.Collections.Generic;

namespace CaldeTec.Services.Localization
{
    /// <summary>
    /// Language service interface
    /// </summary>
    public interface ILanguageService
    {
        /// <summary>
        /// Deletes a language
        /// </summary>
        /// <param name="language">Language</param>
        void DeleteLanguage(Core.Domain.Localization.Language language);

        /// <summary>
        /// Inserts a language
        /// </summary>
        /// <param name="language">Language</param>
        void InsertLanguage(Core.Domain.Localization.Language language);

        /// <summary>
        /// Updates a language
        /// </summary>
        /// <param name="language">Language</param>
        void UpdateLanguage(Core.Domain.Localization.Language language);

        /// <summary>
        /// Gets a language
        /// </summary>
        /// <param name="languageId">Language identifier</param>
        /// <returns>Language</returns>
        Core.Domain.Localization.Language GetLanguageById(int languageId);

        /// <summary>
        /// Gets all languages
        /// </summary>
        /// <returns>Language collection</returns>
        IList<Core.Domain.Localization.Language> GetAllLanguages(bool showHidden = false);
    }
}
