/*
 * Maps fuel purchase transactions: station, device, department and customer text with fixed length
 * limits, the price, volume and total as two-place decimals, and required links to the fuel
 * provider, the vehicle and the creating user. Strings marked IsOptional get nullable columns, and
 * those marked IsRequired get non-null ones. No link cascades on delete, so a provider, vehicle or
 * user cannot be deleted while purchases still reference it.
 */
using CaldeTec.Core.Domain.Fuel;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.Fuel
{
    public class FuelPurchaseMap : AppEntityTypeConfiguration<FuelPurchase>
    {
        public FuelPurchaseMap()
        {
            this.HasKey(x => x.Id);

            this.Property(x => x.FuelProviderReferenceNumber)
                .IsOptional()
               .HasMaxLength(100);

            this.Property(x => x.StationCode)
                .IsOptional()
                .HasMaxLength(100);

            this.Property(x => x.StationName)
                .IsRequired()
                .HasMaxLength(200);


            this.Property(x => x.StationProvince)
                .IsRequired()
               .HasMaxLength(100);

            this.Property(x => x.TransactionDate)
                .IsRequired();


            this.Property(x => x.VehicleIdentificationDeviceType)
                .IsOptional()
                .HasMaxLength(200);

            this.Property(x => x.FuelName)
                .IsOptional()
               .HasMaxLength(100);


            // UnitPrice, Volume and TotalAmount are stored independently with two decimal places.
            // Nothing here ties the total to price times volume, and a volume such as 41.237 loses
            // its third decimal.
            this.Property(x => x.UnitPrice)
               .IsRequired()
               .HasPrecision(18, 2);


            this.Property(x => x.Volume)
              .IsRequired()
              .HasPrecision(18, 2);


            this.Property(x => x.TotalAmount)
            .IsRequired()
            .HasPrecision(18, 2);


            this.Property(x => x.DeviceNumber)
                .IsOptional()
                .HasMaxLength(200);


            this.Property(x => x.DepartmentCode)
                .IsRequired()
                .HasMaxLength(100);


            this.Property(x => x.DepartmentName)
                .IsRequired()
                .HasMaxLength(200);


            this.Property(x => x.CustomerCode)
               .IsOptional()
               .HasMaxLength(100);


            // The provider link is required, so FuelProviderId cannot be null and must match an
            // existing provider row.
            this.HasRequired(x => x.FuelProvider)
               .WithMany()
               .HasForeignKey(x => x.FuelProviderId)
               .WillCascadeOnDelete(false);


            this.HasRequired(x => x.TransportVehicle)
               .WithMany()
               .HasForeignKey(x => x.TransportVehicleId)
               .WillCascadeOnDelete(false);


            // IsDeleted is a non-null column, so every purchase row carries an explicit value for
            // it.
            this.Property(x => x.IsDeleted)
               .IsRequired();


            // LastUpdatedByUserId
            this.HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);

            this.HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(reg => reg.CreatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
