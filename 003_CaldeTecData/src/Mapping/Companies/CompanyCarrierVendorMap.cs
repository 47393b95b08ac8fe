/*
 * Maps a pairing of a company with a carrier company, recorded with the user who added it. All
 * three keys are required and none cascade, so a referenced company or user cannot be deleted
 * while a pairing exists.
 */
using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Data.Mapping.Companies
{
    /// <summary>
    /// CompanyCarrierVendor entity configuration
    /// </summary>
    public class CompanyCarrierVendorMap : AppEntityTypeConfiguration<CompanyCarrierVendor>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public CompanyCarrierVendorMap()
        {
            // Table Primary Key
            HasKey(x => x.Id);

            // Relationships
            HasRequired(x => x.Company)
                .WithMany()
                .HasForeignKey(x => x.CompanyId)
                .WillCascadeOnDelete(false);

            // A second key into the company table; neither company side exposes a collection of
            // these rows.
            HasRequired(x => x.CarrierCompany)
                .WithMany()
                .HasForeignKey(x => x.CarrierCompanyId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.AddedByUser)
                .WithMany()
                .HasForeignKey(x => x.AddedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
