using CaldeTec.Core.Domain.Vehicles;

namespace CaldeTec.Data.Mapping.Vehicles
{
    /// <summary>
    /// Represents Mapping class for VehicleBrand entity
    /// </summary>
    public class VehicleBrandMap : AppEntityTypeConfiguration<VehicleBrand>
    {
        public VehicleBrandMap()
        {
            //Primary Key
            HasKey(x => x.Id);

            

            //Some Properties
            Property(x => x.BrandName).IsRequired().HasMaxLength(50);
        }
    }
}
