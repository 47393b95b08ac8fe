/*
 * Maps a company's transportation license: required links to the company, listed in its
 * CompanyTransportationLicenses, and to a TransportationLicense, plus optional links to a document
 * and to uploading and approving users. ApprovalStatus is ignored, so it has no column and EF does
 * not persist it. No link cascades, so the required company and license cannot be deleted while
 * these rows reference them.
 */
using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Data.Mapping.Companies
{
    /// <summary>
    /// CompanyTransportationLicense entity configuration
    /// </summary>
    public class CompanyTransportationLicenseMap : AppEntityTypeConfiguration<CompanyTransportationLicense>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public CompanyTransportationLicenseMap()
        {
            // Table Primary Key
            HasKey(x => x.Id);

            // Ignore enum properties
            Ignore(x => x.ApprovalStatus);

            // Relationships
            HasRequired(x => x.Company)
                .WithMany(y => y.CompanyTransportationLicenses)
                .HasForeignKey(x => x.CompanyId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.TransportationLicense)
                .WithMany()
                .HasForeignKey(x => x.TransportationLicenseId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.Document)
                .WithMany()
                .HasForeignKey(x => x.DocumentId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.UploadedByUser)
                .WithMany()
                .HasForeignKey(x => x.UploadedByUserId)
                .WillCascadeOnDelete(false);

            // Both user keys are nullable, so either can stay empty.
            HasOptional(x => x.ApprovedByUser)
                .WithMany()
                .HasForeignKey(x => x.ApprovedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
