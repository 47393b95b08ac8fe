using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Data.Mapping.Companies
{
    /// <summary>
    /// CompanyCategory entity configuration
    /// </summary>
    public class CompanyCategoryMap : AppEntityTypeConfiguration<CompanyCategory>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public CompanyCategoryMap()
        {
            // Table Primary Key
            HasKey(x => x.Id);

            // Properties
            Property(x => x.CategoryName).IsRequired().HasMaxLength(100);
            // CategoryIconClass is optional and may be null, while CategoryName is required and
            // capped at 100 characters.
            Property(x => x.CategoryIconClass).HasMaxLength(500);
        }
    }
}
