/*
 * Maps membership packages with a required name and description, a price tied to a required
 * currency, a creating user and an optional last updater.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Membership;

namespace CaldeTec.Data.Mapping.Membership
{
    public class MembershipPackageMap : AppEntityTypeConfiguration<MembershipPackage>
    {
        public MembershipPackageMap()
        {
            this.HasKey(x => x.Id);
            this.Property(x => x.PackageName).HasMaxLength(100).IsRequired();
            // No length is set, so the description gets the provider's default maximum-size text
            // column.
            this.Property(x => x.PackageDescription).IsRequired();
            // The price keeps two decimal places, as in 49.90.
            this.Property(x => x.PackagePrice).HasPrecision(18, 2);
            this.HasRequired(x => x.PriceCurrency).WithMany().HasForeignKey(x => x.PriceCurrencyId).WillCascadeOnDelete(false);
            this.HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            this.HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }
    }
}
