/*
 * Sets how fuel consumption rates are stored: the base rate and the axle and trailer surcharges as
 * decimals with two places, plus the rows each rate refers to. Each rate must name a vehicle
 * category, a vehicle type and the user who added it, while customer, region, single vehicle,
 * material product group and last updater may stay null. No relationship cascades on delete, so
 * removing any referenced row leaves rates untouched, and the database refuses it while a rate
 * still refers to that row.
 */
using CaldeTec.Core.Domain.Fuel;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.Fuel
{
    public class FuelConsumptionRateMap : AppEntityTypeConfiguration<FuelConsumptionRate>
    {
        public FuelConsumptionRateMap()
        {
            //Primary Key
            this.HasKey(reg => reg.Id);

            // A decimal(18,2) column holds at most 16 digits before the point and two after, so
            // the third fractional digit of a value such as 7.456 is not kept.
            this.Property(reg => reg.ConsumptionRate)
                .HasPrecision(18, 2)
                .IsRequired();


            // These surcharges set precision but not IsRequired, so whether their columns accept
            // null follows the property types on the entity.
            this.Property(reg => reg.SecondAxleAdditionalRate)
                .HasPrecision(18, 2);

            this.Property(reg => reg.ThirdAxleAdditionalRate)
               .HasPrecision(18, 2);

            this.Property(reg => reg.TrailerAdditionalRate)
               .HasPrecision(18, 2);



            this.HasOptional(x => x.Customer)
               .WithMany()
               .HasForeignKey(x => x.CustomerId)
               .WillCascadeOnDelete(false);

            // Region
            this.HasOptional(reg => reg.Region)
                .WithMany()
                .HasForeignKey(reg => reg.RegionId)
                .WillCascadeOnDelete(false);

            // Transport vehicle
            this.HasOptional(reg => reg.TransportVehicle)
                .WithMany()
                .HasForeignKey(reg => reg.TransportVehicleId)
                .WillCascadeOnDelete(false);

            // TransportVehicleCategory
            this.HasRequired(reg => reg.TransportVehicleCategory)
                .WithMany()
                .HasForeignKey(reg => reg.TransportVehicleCategoryId)
                .WillCascadeOnDelete(false);

            // TransportVehicleType
            this.HasRequired(reg => reg.TransportVehicleType)
                .WithMany()
                .HasForeignKey(reg => reg.TransportVehicleTypeId)
                .WillCascadeOnDelete(false);

            // LastUpdatedByUserId
            this.HasOptional(reg => reg.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(reg => reg.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);

            this.HasRequired(reg => reg.AddedByUser)
                .WithMany()
                .HasForeignKey(reg => reg.AddedByUserId)
                .WillCascadeOnDelete(false);


            //Material product group
            this.HasOptional(reg => reg.MaterialProductGroup)
                .WithMany()
                .HasForeignKey(reg => reg.MaterialProductGroupId)
                .WillCascadeOnDelete(false);
        }
    }
}
