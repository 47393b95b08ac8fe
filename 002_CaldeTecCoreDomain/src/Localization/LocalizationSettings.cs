/*
 * Plain settings object implementing ISettings. It holds six switches for language selection and
 * detection, SEO URLs, and whether locale records, localized properties and URL records are loaded
 * at startup.
 */
using CaldeTec.Core.Configuration;

namespace CaldeTec.Core.Domain.Localization
{
    /// <summary>
    /// Localization settings.
    /// </summary>
    public class LocalizationSettings : ISettings
    {
        public bool UseImagesForLanguageSelection { get; set; }
        public bool SeoFriendlyUrlsForLanguagesEnabled { get; set; }
        public bool AutomaticallyDetectLanguage { get; set; }
        public bool LoadAllLocaleRecordsOnStartup { get; set; }
        public bool LoadAllLocalizedPropertiesOnStartup { get; set; }
        public bool LoadAllUrlRecordsOnStartup { get; set; }
    }
}
