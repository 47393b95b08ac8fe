/*
 * Vehicle class with a name and an integer legal class code.
 */
namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleClass : BaseEntity
    {
        public string VehicleClassName { get; set; }
        public int LegalClassCode { get; set; }
    }
}
