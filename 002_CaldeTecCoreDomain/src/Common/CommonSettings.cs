/*
 * Plain settings object implementing ISettings. It holds switches for stored procedures and
 * full-text search, sitemap, 404 logging and page rendering, plus support contacts, a membership
 * interval in months and a flag for new-company registration messages.
 */
using CaldeTec.Core.Configuration;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Common
{
    /// <summary>
    /// Common settings.
    /// </summary>
    public class CommonSettings : ISettings
    {
        public CommonSettings()
        {
            // The constructor starts the word list empty, so code that reads it can enumerate it
            // without a null check when no words are set.
            IgnoreLogWordlist = new List<string>();
        }

        public bool UseStoredProceduresIfSupported { get; set; }
        public bool UseFullTextSearch { get; set; }
        public FulltextSearchMode FullTextMode { get; set; }
        public bool SitemapEnabled { get; set; }
        public bool DisplayJavaScriptDisabledWarning { get; set; }
        public bool Log404Errors { get; set; }
        public string BreadcrumbDelimiter { get; set; }
        public bool RenderXuaCompatible { get; set; }
        public string XuaCompatibleValue { get; set; }
        /// <summary>
        /// Public setter, so a caller can still replace the list, including with null.
        /// </summary>
        public List<string> IgnoreLogWordlist { get; set; }
        public string AdministrationMailAddresses { get; set; }
        public string SupportPhoneNumber { get; set; }
        public string SupportEmailAddress { get; set; }
        public int MembershipPackageIntervalMonths { get; set; }
        public bool SendNewCompanyRegistrationMessages { get; set; }
    }
}
