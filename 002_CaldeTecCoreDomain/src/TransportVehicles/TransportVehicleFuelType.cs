/*
 * Fuel type lookup holding a single name field.
 */
namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleFuelType : BaseEntity
    {
        public string FuelName { get; set; }
    }
}
