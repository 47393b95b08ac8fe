using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    /// <summary>
    /// Fuel type names.
    /// </summary>
    public class TransportVehicleFuelTypeMap : AppEntityTypeConfiguration<TransportVehicleFuelType>
    {
        /// <summary>
        /// Maps the fuel type.
        /// </summary>
        public TransportVehicleFuelTypeMap()
        {
            HasKey(x => x.Id);
        }
    }
}
