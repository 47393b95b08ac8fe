/*
 * Maps wage amounts tied to optional region, vehicle type, vehicle category and vehicle, plus the
 * adding user and an optional last updater; every link has cascade off and no collection on the
 * other side.
 */
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleWageMap : AppEntityTypeConfiguration<TransportVehicleWage>
    {
        public TransportVehicleWageMap()
        {
            HasKey(x => x.Id);

            // Precision 18 with scale 2 leaves 16 digits before the point, so the largest value is
            // 9999999999999999.99.
            Property(x => x.Wage)
                .HasPrecision(18, 2)
                .IsRequired();

            // These four foreign keys are nullable, so a wage row may name any mix of region,
            // type, category and vehicle, or none.
            HasOptional(x => x.Region)
                .WithMany()
                .HasForeignKey(x => x.RegionId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.TransportVehicleType)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleTypeId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.TransportVehicleCategory)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleCategoryId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.TransportVehicle)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.AddedByUser)
                .WithMany()
                .HasForeignKey(x => x.AddedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
