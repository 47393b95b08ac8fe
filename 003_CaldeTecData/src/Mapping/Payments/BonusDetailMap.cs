/*
 * Configures the middle level of the bonus tree: each detail belongs to one bonus, carries one
 * bonus type and one vehicle type, and is the parent of the bonus amounts set up in the bonus
 * amount map.
 */
using CaldeTec.Core.Domain.Payments;

namespace CaldeTec.Data.Mapping.Payments
{
    public partial class BonusDetailMap : AppEntityTypeConfiguration<BonusDetail>
    {
        #region Ctor

        public BonusDetailMap()
        {
            //Primary key
            HasKey(bd => bd.Id);

            Property(bd => bd.BonusId)
                .IsRequired();

            Property(bd => bd.BonusTypeId)
                .IsRequired();

            Property(bd => bd.TransportVehicleTypeId)
                .IsRequired();

            // IsOptional marks the column nullable, so a detail may have no upper limit; this
            // needs a nullable property type.
            Property(bd => bd.UpperBoundLimit)
                .IsOptional();

            // Set up here only as a nullable column, with no navigation or foreign key configured
            // for it.
            Property(bd => bd.TransportVehicleCategoryId)
                .IsOptional();

            // Descriptions longer than 500 characters fail Entity Framework validation on save.
            Property(bd => bd.Description)
                .IsOptional()
                .HasMaxLength(500);

            Property(bd => bd.IsDeleted)
                .IsRequired();

            Property(bd => bd.CreatedUserId)
                .IsRequired();

            Property(bd => bd.CreatedOn)
                .IsRequired();

            Property(bd => bd.UpdatedOn)
                .IsOptional();

            // Together with the BonusDetails collection on Bonus, this links details to their
            // bonus; with cascade off, a bonus that still has details cannot be deleted until they
            // are removed.
            HasRequired(bd => bd.Bonus)
                .WithMany(b => b.BonusDetails)
                .HasForeignKey(bd => bd.BonusId)
                .WillCascadeOnDelete(false);

            HasRequired(bd => bd.BonusType)
                .WithMany(bt => bt.BonusDetails)
                .HasForeignKey(bd => bd.BonusTypeId)
                .WillCascadeOnDelete(false);

            HasRequired(bd => bd.TransportVehicleType)
                .WithMany()
                .HasForeignKey(bd => bd.TransportVehicleTypeId)
                .WillCascadeOnDelete(false);

            // TransferTypeId is nullable (as the migration adds it): a bonus detail may have no transfer type.
            HasOptional(bd => bd.TransferType)
                .WithMany()
                .HasForeignKey(bd => bd.TransferTypeId)
                .WillCascadeOnDelete(false);

            HasRequired(bd => bd.CreatedUser)
                .WithMany()
                .HasForeignKey(bd => bd.CreatedUserId)
                .WillCascadeOnDelete(false);
        }
        #endregion
    }
}
