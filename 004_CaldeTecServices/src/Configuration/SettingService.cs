/*
 * Stores configuration as name/value rows and maps them to typed values and settings classes. All
 * reads go through one cached dictionary from the trimmed, lower-cased name to the row id and
 * value. Lookups use it and fetch the row by id only when the entity itself is needed. Writes
 * insert or update rows and, unless told not to, clear every cached setting entry so the
 * dictionary is rebuilt on the next read. LoadSetting and SaveSetting map each property of a
 * settings class to a row named after the class and the property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Configuration;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Configuration;
using CaldeTec.Services.Events;

namespace CaldeTec.Services.Configuration
{
    /// <summary>
    /// Setting service over the Setting rows; keys are compared in lower case, a list of strings
    /// is stored comma-separated
    /// </summary>
    public partial class SettingService : ISettingService
    {
        #region Constants

        private const string SETTINGS_ALL_KEY = "TMS.setting.all";
        private const string SETTINGS_PATTERN_KEY = "TMS.setting.";

        #endregion

        #region Fields

        private readonly IRepository<Setting> _settingRepository;
        private readonly IEventPublisher _eventPublisher;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public SettingService(IRepository<Setting> settingRepository,
            IEventPublisher eventPublisher,
            ICacheManager cacheManager)
        {
            this._settingRepository = settingRepository;
            this._eventPublisher = eventPublisher;
            this._cacheManager = cacheManager;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Setting ids by lower-case key (cached)
        /// </summary>
        protected virtual IDictionary<string, KeyValuePair<int, string>> GetAllSettingsCached()
        {
            // Rows are read in id order and the first row for a name wins. If "Site.Name" and "
            // site.name " both exist, the row with the lower id is used and the other is never
            // seen.
            return _cacheManager.Get(SETTINGS_ALL_KEY, () =>
            {
                var dictionary = new Dictionary<string, KeyValuePair<int, string>>();
                foreach (var s in _settingRepository.Table.OrderBy(s => s.Id).ToList())
                {
                    var key = s.Name.Trim().ToLowerInvariant();
                    if (!dictionary.ContainsKey(key))
                        dictionary.Add(key, new KeyValuePair<int, string>(s.Id, s.Value));
                }
                return dictionary;
            });
        }

        /// <summary>
        /// Converts a stored value to the type
        /// </summary>
        protected virtual object To(string value, Type destinationType)
        {
            var converter = TypeDescriptor.GetConverter(destinationType);
            // Converts in the invariant culture, which matches the invariant strings that
            // SetSetting and SaveSetting write.
            return converter.ConvertFrom(null, CultureInfo.InvariantCulture, value);
        }

        /// <summary>
        /// Inserts a setting
        /// </summary>
        protected virtual void InsertSetting(Setting setting, bool clearCache = true)
        {
            if (setting == null)
                throw new ArgumentNullException("setting");

            _settingRepository.Insert(setting);
            if (clearCache)
                _cacheManager.RemoveByPattern(SETTINGS_PATTERN_KEY);
            _eventPublisher.EntityInserted(setting);
        }

        /// <summary>
        /// Updates a setting
        /// </summary>
        protected virtual void UpdateSetting(Setting setting, bool clearCache = true)
        {
            if (setting == null)
                throw new ArgumentNullException("setting");

            _settingRepository.Update(setting);
            if (clearCache)
                _cacheManager.RemoveByPattern(SETTINGS_PATTERN_KEY);
            _eventPublisher.EntityUpdated(setting);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a setting by key
        /// </summary>
        public virtual Setting GetSetting(string key, bool returnDefaultValueIfNotFound = false)
        {
            if (string.IsNullOrEmpty(key))
                return null;

            // Uses the same normalising as the cache keys, so "  Site.Name" finds the row stored
            // as "site.name". The returned entity comes from the repository, not from the cache.
            if (GetAllSettingsCached().TryGetValue(key.Trim().ToLowerInvariant(), out var setting))
                return _settingRepository.GetById(setting.Key);

            return null;
        }

        /// <summary>
        /// Gets a setting value by key, or the default value
        /// </summary>
        public virtual T GetSettingByKey<T>(string key, T defaultValue = default(T), bool loadSharedValueIfNotFound = false)
        {
            if (string.IsNullOrEmpty(key))
                return defaultValue;

            // The cached value string is converted directly, so this path makes no repository
            // call.
            if (GetAllSettingsCached().TryGetValue(key.Trim().ToLowerInvariant(), out var setting))
                return (T)To(setting.Value, typeof(T));

            return defaultValue;
        }

        /// <summary>
        /// Sets a setting value; a missing key is added
        /// </summary>
        public virtual void SetSetting<T>(string key, T value, bool clearCache = true)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            // Keys are stored trimmed and lower-cased, so a row inserted here matches later cache
            // lookups.
            key = key.Trim().ToLowerInvariant();
            var valueStr = TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);

            // With clearCache false, a new or changed row does not reach the cached dictionary
            // until ClearCache runs. A caller passing false should clear the cache before reading
            // or setting the same key again.
            if (GetAllSettingsCached().TryGetValue(key, out var cached))
            {
                var setting = _settingRepository.GetById(cached.Key);
                setting.Value = valueStr;
                UpdateSetting(setting, clearCache);
            }
            else
            {
                InsertSetting(new Setting(key, valueStr), clearCache);
            }
        }

        /// <summary>
        /// Loads a settings class: each property from the row "{class}.{property}"; a property
        /// with no row keeps the class's own default
        /// </summary>
        public virtual T LoadSetting<T>() where T : ISettings, new()
        {
            var settings = new T();
            var all = GetAllSettingsCached();

            foreach (var prop in typeof(T).GetProperties())
            {
                if (!prop.CanRead || !prop.CanWrite)
                    continue;

                // For a class SiteSettings with a property Title the key is "sitesettings.title".
                // A property with no row, or with a null value, keeps the value the constructor
                // set.
                var key = (typeof(T).Name + "." + prop.Name).ToLowerInvariant();
                if (!all.TryGetValue(key, out var setting) || setting.Value == null)
                    continue;

                if (prop.PropertyType == typeof(List<string>))
                {
                    // A stored "a, b,,c" becomes the list a, b, c: empty entries are dropped and
                    // each item is trimmed.
                    prop.SetValue(settings, setting.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToList(), null);
                    continue;
                }

                var converter = TypeDescriptor.GetConverter(prop.PropertyType);
                // Types with no string converter are skipped here, just as SaveSetting skips them
                // when writing.
                if (!converter.CanConvertFrom(typeof(string)))
                    continue;

                prop.SetValue(settings, converter.ConvertFrom(null, CultureInfo.InvariantCulture, setting.Value), null);
            }

            return settings;
        }

        /// <summary>
        /// Saves every readable and writable property of a settings class
        /// </summary>
        public virtual void SaveSetting<T>(T settings) where T : ISettings, new()
        {
            foreach (var prop in typeof(T).GetProperties())
            {
                if (!prop.CanRead || !prop.CanWrite)
                    continue;

                var isList = prop.PropertyType == typeof(List<string>);
                var converter = TypeDescriptor.GetConverter(prop.PropertyType);
                if (!isList && !converter.CanConvertFrom(typeof(string)))
                    continue;

                var key = typeof(T).Name + "." + prop.Name;
                var value = prop.GetValue(settings, null);
                // A null property is stored as an empty string. A list is joined with commas and
                // no spaces, the form LoadSetting splits.
                var valueStr = value == null ? string.Empty
                    : isList ? string.Join(",", (List<string>)value) : converter.ConvertToInvariantString(value);

                key = key.Trim().ToLowerInvariant();
                if (GetAllSettingsCached().TryGetValue(key, out var cached))
                {
                    var setting = _settingRepository.GetById(cached.Key);
                    setting.Value = valueStr;
                    // Cache clearing is put off to the single ClearCache after the loop. Each
                    // property has its own key, so the stale dictionary never meets the same key
                    // twice within one save.
                    UpdateSetting(setting, false);
                }
                else
                {
                    InsertSetting(new Setting(key, valueStr), false);
                }
            }

            ClearCache();
        }

        /// <summary>
        /// Clears the settings cache
        /// </summary>
        public virtual void ClearCache()
        {
            _cacheManager.RemoveByPattern(SETTINGS_PATTERN_KEY);
        }

        #endregion
    }
}
