using CaldeTec.Core.Configuration;
using CaldeTec.Core.Domain.Configuration;

namespace CaldeTec.Services.Configuration
{
    /// <summary>
    /// Setting service: Setting rows, and ISettings classes whose properties are stored as
    /// "{class}.{property}" rows
    /// </summary>
    public partial interface ISettingService
    {
        /// <summary>
        /// Gets a setting by key
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="returnDefaultValueIfNotFound">Not used: a missing key gives null</param>
        /// <returns>Setting</returns>
        Setting GetSetting(string key, bool returnDefaultValueIfNotFound = false);

        /// <summary>
        /// Gets a setting value by key
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="defaultValue">Value returned when the key is missing</param>
        /// <param name="loadSharedValueIfNotFound">Not used</param>
        T GetSettingByKey<T>(string key, T defaultValue = default(T), bool loadSharedValueIfNotFound = false);

        /// <summary>
        /// Sets a setting value
        /// </summary>
        void SetSetting<T>(string key, T value, bool clearCache = true);

        /// <summary>
        /// Loads a settings class from the Setting rows
        /// </summary>
        T LoadSetting<T>() where T : ISettings, new();

        /// <summary>
        /// Saves every property of a settings class as a Setting row
        /// </summary>
        void SaveSetting<T>(T settings) where T : ISettings, new();

        /// <summary>
        /// Clears the settings cache
        /// </summary>
        void ClearCache();
    }
}
