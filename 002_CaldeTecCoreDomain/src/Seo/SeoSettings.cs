/*
 * Plain settings object implementing ISettings. It holds the title separator and default title,
 * meta keywords and description, URL character rules, canonical URLs, the www rule and script and
 * style bundling switches.
 */
using CaldeTec.Core.Configuration;

namespace CaldeTec.Core.Domain.Seo
{
    /// <summary>
    /// SEO settings.
    /// </summary>
    public class SeoSettings : ISettings
    {
        public string PageTitleSeparator { get; set; }
        /// <summary>
        /// PageTitleSeoAdjustment and WwwRequirement are enum-typed, so only those enums' values
        /// can be assigned without a cast.
        /// </summary>
        public PageTitleSeoAdjustment PageTitleSeoAdjustment { get; set; }
        public string DefaultTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescription { get; set; }
        public bool ConvertNonWesternChars { get; set; }
        public bool AllowUnicodeCharsInUrls { get; set; }
        public bool CanonicalUrlsEnabled { get; set; }
        public WwwRequirement WwwRequirement { get; set; }
        public bool EnableJsBundling { get; set; }
        public bool EnableCssBundling { get; set; }
    }
}
