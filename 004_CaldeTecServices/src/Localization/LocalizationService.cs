using System;
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Localization;

namespace CaldeTec.Services.Localization
{
    /// <summary>
    /// Reads the LocaleStringResource rows of a language, cached per language
    /// </summary>
    public partial class LocalizationService : ILocalizationService
    {
        #region Constants

        /// <summary>
        /// Key for the resources of a language: {0} is the language id
        /// </summary>
        private const string LOCALSTRINGRESOURCES_ALL_KEY = "TMS.lsr.all-{0}";

        #endregion

        #region Fields

        private readonly IRepository<LocaleStringResource> _lsrRepository;
        private readonly IWorkContext _workContext;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public LocalizationService(IRepository<LocaleStringResource> lsrRepository,
            IWorkContext workContext,
            ICacheManager cacheManager)
        {
            this._lsrRepository = lsrRepository;
            this._workContext = workContext;
            this._cacheManager = cacheManager;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a resource string in the working language
        /// </summary>
        public virtual string GetResource(string resourceKey)
        {
            var language = _workContext.WorkingLanguage;
            return language != null ? GetResource(resourceKey, language.Id) : resourceKey;
        }

        /// <summary>
        /// Gets a resource string in the given language; a missing resource gives the key itself
        /// </summary>
        public virtual string GetResource(string resourceKey, int languageId)
        {
            if (string.IsNullOrEmpty(resourceKey))
                return string.Empty;

            var key = resourceKey.Trim();
            var resources = _cacheManager.Get(string.Format(LOCALSTRINGRESOURCES_ALL_KEY, languageId), () =>
            {
                var dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var lsr in _lsrRepository.Table.Where(l => l.LanguageId == languageId).ToList())
                {
                    if (lsr.ResourceName != null && !dictionary.ContainsKey(lsr.ResourceName.Trim()))
                        dictionary.Add(lsr.ResourceName.Trim(), lsr.ResourceValue);
                }
                return dictionary;
            });

            return resources.TryGetValue(key, out var value) ? value : key;
        }

        #endregion
    }
}
