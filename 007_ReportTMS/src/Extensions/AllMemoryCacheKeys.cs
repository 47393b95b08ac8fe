/*
 * Shared memory-cache key names, so every code path that writes or reads an entry agrees on the
 * key; Localization appends "_" and a culture to LanguageKey.
 */
namespace ReportTMS.Extensions
{
    public static class AllMemoryCacheKeys
    {                       
        public const string LanguageKey = "ReportTMS.LanguageKey";
        public const string ResourceKey = "ReportTMS.ResourceKey";
        public const string StoreKey = "ReportTMS.StoreKey";
        public const string SettingKey = "ReportTMS.SettingKey";
        public const string IsSupportMultilanguageKey = "ReportTMS.IsSupportMultilanguageKey";
    }
}
