/*
 * Configures EF6 storage for a vehicle type: a required description of up to 250 characters, and
 * capacities stored as decimals.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleTypeMap : AppEntityTypeConfiguration<TransportVehicleType>
    {
        public TransportVehicleTypeMap()
        {
            HasKey(x => x.Id);

            Property(x => x.VehicleTypeDescription).IsRequired().HasMaxLength(250);
            // Precision 18 with scale 2 keeps two decimal places and up to 16 digits before the
            // point, for example 12.50.
            Property(x => x.CapacityVolumeM3).HasPrecision(18, 2);
            Property(x => x.CapacityWeightTon).HasPrecision(18, 2);
        }
    }
}
