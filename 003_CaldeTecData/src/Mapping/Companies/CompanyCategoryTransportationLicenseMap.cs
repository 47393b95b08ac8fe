/*
 * Links company categories to transportation licenses; the category reaches these rows through
 * CompanyCategoryTransportationLicenses.
 */
using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Data.Mapping.Companies
{
    /// <summary>
    /// CompanyCategoryTransportationLicense entity configuration
    /// </summary>
    public class CompanyCategoryTransportationLicenseMap : AppEntityTypeConfiguration<CompanyCategoryTransportationLicense>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public CompanyCategoryTransportationLicenseMap()
        {
            // Table Primary Key
            HasKey(x => x.Id);

            // Relationships
            HasRequired(x => x.CompanyCategory)
                .WithMany(y => y.CompanyCategoryTransportationLicenses)
                .HasForeignKey(x => x.CompanyCategoryId);

            // Neither link disables cascading, so deleting a category or license also deletes the
            // link rows that reference it; the license side has no collection back.
            HasRequired(x => x.TransportationLicense)
                .WithMany()
                .HasForeignKey(x => x.TransportationLicenseId);
        }
    }
}
