/*
 * Maps Vendor for Entity Framework: Id as key, two required names, length caps on the contact and
 * tax columns, optional location links, and the creating and updating users.
 */
using CaldeTec.Core.Domain.Vendors;

namespace CaldeTec.Data.Mapping.Vendors
{
    /// <summary>
    /// The mapping for Vendor
    /// </summary>
    public class VendorMap : AppEntityTypeConfiguration<Vendor>
    {
        /// <summary>
        /// Initializes a new instance of the class <see cref="VendorMap"/>.
        /// 
        /// </summary>
        public VendorMap()
        {
            HasKey(x => x.Id);

            // Only the short and legal names are required; the other text columns may be null but
            // are capped at their stated lengths.
            Property(x => x.VendorShortName).IsRequired().HasMaxLength(100);
            Property(x => x.VendorLegalName).IsRequired().HasMaxLength(250);
            Property(x => x.TaxNumber).HasMaxLength(20);
            Property(x => x.TaxOffice).HasMaxLength(50);
            Property(x => x.Address).HasMaxLength(500);
            Property(x => x.Phone).HasMaxLength(20);
            Property(x => x.Fax).HasMaxLength(20);
            Property(x => x.Email).HasMaxLength(200);

            // Country, City and Town each use a nullable key, and with cascade off, deleting a
            // location does not remove vendors.
            HasOptional(x => x.Country).WithMany().HasForeignKey(x => x.CountryId).WillCascadeOnDelete(false);
            HasOptional(x => x.City).WithMany().HasForeignKey(x => x.CityId).WillCascadeOnDelete(false);
            HasOptional(x => x.Town).WithMany().HasForeignKey(x => x.TownId).WillCascadeOnDelete(false);

            // A creator is required, while the last updater may be null.
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);

        }
    }
}
