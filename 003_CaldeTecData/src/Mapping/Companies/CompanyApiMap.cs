/*
 * Maps CompanyApi records: a key, required and length-limited text columns, and three foreign
 * keys, one to the owning company (listed in its CompanyApis) and two to users. No relationship
 * cascades, so deleting a company or user never removes rows here, and a required reference blocks
 * that delete while rows still point at it.
 */
using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Data.Mapping.Companies
{
    /// <summary>
    /// CompanyApi entity configuration
    /// </summary>
    public class CompanyApiMap : AppEntityTypeConfiguration<CompanyApi>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public CompanyApiMap()
        {
            // Table Primary Key
            HasKey(x => x.Id);

            // Properties
            Property(x => x.ApiTypes).IsRequired();
            // Each HasMaxLength caps the column size and the length EF validates on save, so a
            // longer value is rejected rather than stored.
            Property(x => x.ApiName).IsRequired().HasMaxLength(100);
            Property(x => x.ApiCustomerCode).HasMaxLength(50);
            Property(x => x.ApiUserId).HasMaxLength(200);
            Property(x => x.ApiPassword).HasMaxLength(200);
            Property(x => x.ApiBranchCode).HasMaxLength(50);
            Property(x => x.ApiKey).HasMaxLength(1000);
            Property(x => x.Host).HasMaxLength(1000);
            Property(x => x.ApiUrl).HasMaxLength(1000);

            // Relationships
            HasRequired(x => x.Company)
                .WithMany(y => y.CompanyApis)
                .HasForeignKey(x => x.CompanyId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            // Optional, so LastUpdatedByUserId is nullable, unlike the required CreatedByUserId.
            HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
