/*
 * Maps the clearance balance entity, which has a key, a length-capped plate number and links to a
 * parent clearance, a current account, a currency and users. It sits in the middle of a cascade
 * chain: deleting a clearance deletes its balances, and through the detail mapping each balance's
 * details.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleClearanceBalanceMap : AppEntityTypeConfiguration<TransportVehicleClearanceBalance>
    {
        public TransportVehicleClearanceBalanceMap()
        {
            HasKey(x => x.Id);

            // Caps the column at 50 characters. There is no IsRequired call, so whether null is
            // allowed follows the property's type.
            Property(x => x.PlateNumber).HasMaxLength(50);

            HasRequired(x => x.TransportVehicleClearance)
                .WithMany(y => y.ClearanceBalances)
                .HasForeignKey(x => x.TransportVehicleClearanceId)
                .WillCascadeOnDelete(true);

            HasRequired(x => x.CurrentAccount).WithMany()
                .HasForeignKey(x => x.CurrentAccountId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.Currency)
                .WithMany()
                .HasForeignKey(x => x.CurrencyId)
                .WillCascadeOnDelete(false);

            // HasOptional lets ApprovedByUserId be null, so a balance can be saved without an
            // approver.
            HasOptional(x => x.ApprovedByUser)
                .WithMany()
                .HasForeignKey(x => x.ApprovedByUserId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.UpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.UpdatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
