/*
 * Maps a user's credit transactions. Only the owning user is required; the granter, approver,
 * deleter, package and currency are all optional, so their foreign key columns are nullable.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Membership;
namespace CaldeTec.Data.Mapping.Membership
{
    public class UserCreditTransactionMap : AppEntityTypeConfiguration<UserCreditTransaction>
    {
        public UserCreditTransactionMap()
        {
            this.HasKey(x => x.Id);
            this.Property(x => x.Description).HasMaxLength(500);
            this.Property(x => x.PricePaid).HasPrecision(18, 2);
            // Only this link names an inverse collection, so the user's UserCreditTransactions
            // list is filled from these rows through UserId.
            this.HasRequired(x => x.User).WithMany(y => y.UserCreditTransactions).HasForeignKey(x => x.UserId).WillCascadeOnDelete(false);
            this.HasOptional(x => x.GrantedByUser).WithMany().HasForeignKey(x => x.GrantedByUserId).WillCascadeOnDelete(false);
            this.HasOptional(x => x.Package).WithMany().HasForeignKey(x => x.PackageId).WillCascadeOnDelete(false);
            this.HasOptional(x => x.PriceCurrency).WithMany().HasForeignKey(x => x.PriceCurrencyId).WillCascadeOnDelete(false);
            this.HasOptional(x => x.ApprovedByUser).WithMany().HasForeignKey(x => x.ApprovedByUserId).WillCascadeOnDelete(false);
            // Cascade is off on every link here, so deleting a user, package or currency that
            // these rows point at is refused by the foreign key rather than erasing the
            // transactions.
            this.HasOptional(x => x.DeletedByUser).WithMany().HasForeignKey(x => x.DeletedByUserId).WillCascadeOnDelete(false);
        }
    }
}
