/*
 * Serves Language rows through a cache: reads go through ICacheManager under keys built from
 * LANGUAGES_BY_ID_KEY and LANGUAGES_ALL_KEY. Every insert, update or delete writes to the
 * repository first. It then drops every cached key that starts with the shared prefix and
 * publishes the matching entity event. Because the prefix covers both key shapes, one change
 * empties the per-id entries and both all-languages lists at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Services.Events;

namespace CaldeTec.Services.Localization
{
    /// <summary>
    /// Language service
    /// </summary>
    public partial class LanguageService : ILanguageService
    {
        #region Constants

        private const string LANGUAGES_BY_ID_KEY = "TMS.language.id-{0}";
        private const string LANGUAGES_ALL_KEY = "TMS.language.all-{0}";
        /// <summary>
        /// Prefix of both keys above; RemoveByPattern with it clears every cached language entry.
        /// </summary>
        private const string LANGUAGES_PATTERN_KEY = "TMS.language.";

        #endregion

        #region Fields

        private readonly IRepository<Language> _languageRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public LanguageService(IRepository<Language> languageRepository,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher)
        {
            this._languageRepository = languageRepository;
            this._cacheManager = cacheManager;
            this._eventPublisher = eventPublisher;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a language
        /// </summary>
        public virtual void DeleteLanguage(Language language)
        {
            if (language == null)
                throw new ArgumentNullException("language");

            _languageRepository.Delete(language);
            // The cache is cleared after the repository call, so the next read loads the changed
            // data; the event goes out last, once both are done.
            _cacheManager.RemoveByPattern(LANGUAGES_PATTERN_KEY);
            _eventPublisher.EntityDeleted(language);
        }

        /// <summary>
        /// Gets all languages
        /// </summary>
        public virtual IList<Language> GetAllLanguages(bool showHidden = false)
        {
            // The bool is formatted into the key, giving separate cached lists for showHidden true
            // and false; "TMS.language.all-False" holds only published languages.
            return _cacheManager.Get(string.Format(LANGUAGES_ALL_KEY, showHidden), () =>
            {
                var query = _languageRepository.Table;
                if (!showHidden)
                    query = query.Where(l => l.Published);
                // ThenBy Id breaks ties between equal DisplayOrder values, so the cached list
                // keeps a stable order.
                return query.OrderBy(l => l.DisplayOrder).ThenBy(l => l.Id).ToList();
            });
        }

        /// <summary>
        /// Gets a language
        /// </summary>
        public virtual Language GetLanguageById(int languageId)
        {
            // Only id 0 is answered without a lookup; negative ids are fetched and cached like any
            // other.
            if (languageId == 0)
                return null;

            return _cacheManager.Get(string.Format(LANGUAGES_BY_ID_KEY, languageId), () => _languageRepository.GetById(languageId));
        }

        /// <summary>
        /// Inserts a language
        /// </summary>
        public virtual void InsertLanguage(Language language)
        {
            if (language == null)
                throw new ArgumentNullException("language");

            _languageRepository.Insert(language);
            _cacheManager.RemoveByPattern(LANGUAGES_PATTERN_KEY);
            _eventPublisher.EntityInserted(language);
        }

        /// <summary>
        /// Updates a language
        /// </summary>
        public virtual void UpdateLanguage(Language language)
        {
            if (language == null)
                throw new ArgumentNullException("language");

            _languageRepository.Update(language);
            _cacheManager.RemoveByPattern(LANGUAGES_PATTERN_KEY);
            _eventPublisher.EntityUpdated(language);
        }

        #endregion
    }
}
