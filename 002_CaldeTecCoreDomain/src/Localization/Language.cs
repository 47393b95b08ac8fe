/*
 * Holds one language: culture name, SEO code, flag image file, right-to-left flag, default
 * currency id, published flag, order position and a lazily created collection of its string
 * resources.
 */
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Localization
{
    /// <summary>
    /// Language with its string resources.
    /// </summary>
    public class Language : BaseEntity
    {
        private ICollection<LocaleStringResource> _localeStringResources;

        public string Name { get; set; }
        public string LanguageCulture { get; set; }
        public string UniqueSeoCode { get; set; }
        public string FlagImageFileName { get; set; }
        public bool Rtl { get; set; }
        /// <summary>
        /// A plain id; no Currency navigation property is declared beside it.
        /// </summary>
        public int DefaultCurrencyId { get; set; }
        public bool Published { get; set; }
        public int DisplayOrder { get; set; }

        public virtual ICollection<LocaleStringResource> LocaleStringResources
        {
            // The first read stores an empty List and returns it, so the collection is never null;
            // the protected setter allows replacement only from this class or a subclass.
            get { return _localeStringResources ?? (_localeStringResources = new List<LocaleStringResource>()); }
            protected set { _localeStringResources = value; }
        }
    }
}
