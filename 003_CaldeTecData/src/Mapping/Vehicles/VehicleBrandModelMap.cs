using CaldeTec.Core.Domain.Vehicles;

namespace CaldeTec.Data.Mapping.Vehicles
{
    /// <summary>
    /// Represents Mapping class for VehicleBrandModel entity
    /// </summary>
    public class VehicleBrandModelMap : AppEntityTypeConfiguration<VehicleBrandModel>
    {
        public VehicleBrandModelMap()
        {
            //Primary Key
            HasKey(x => x.Id);

            
            //Some Properties
            Property(x => x.ModelName).IsRequired().HasMaxLength(50);


            // No WillCascadeOnDelete here, so the Entity Framework default for a required
            // relationship applies and deleting a brand can cascade to its models.
            HasRequired(x => x.VehicleBrand).WithMany(y => y.VehicleBrandModels).HasForeignKey(x => x.VehicleBrandId);
        }
    }
}
