using CaldeTec.Core.Domain.Localization;

namespace CaldeTec.Data.Mapping.Localization
{
    /// <summary>
    /// Languages.
    /// </summary>
    public class LanguageMap : AppEntityTypeConfiguration<Language>
    {
        /// <summary>
        /// Maps the entity.
        /// </summary>
        public LanguageMap()
        {
            HasKey(x => x.Id);
        }
    }
}
