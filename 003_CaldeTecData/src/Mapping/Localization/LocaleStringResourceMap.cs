using CaldeTec.Core.Domain.Localization;

namespace CaldeTec.Data.Mapping.Localization
{
    /// <summary>
    /// Texts of a language, by resource name.
    /// </summary>
    public class LocaleStringResourceMap : AppEntityTypeConfiguration<LocaleStringResource>
    {
        /// <summary>
        /// Maps the entity.
        /// </summary>
        public LocaleStringResourceMap()
        {
            HasKey(x => x.Id);
            HasRequired(x => x.Language).WithMany(y => y.LocaleStringResources).HasForeignKey(x => x.LanguageId);
        }
    }
}
