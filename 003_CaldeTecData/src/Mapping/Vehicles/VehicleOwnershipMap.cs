using CaldeTec.Core.Domain.Vehicles;

namespace CaldeTec.Data.Mapping.Vehicles
{
    /// <summary>
    /// The mapping for VehicleOwnership
    /// </summary>
    public class VehicleOwnershipMap : AppEntityTypeConfiguration<VehicleOwnership>
    {
        /// <summary>
        /// Initializes a new instance of the class <see cref="VehicleOwnershipMap"/>.
        /// 
        /// </summary>
        public VehicleOwnershipMap()
        {

            HasKey(x => x.Id); //Primary Key

            // The ownership type is stored as a required text value of up to 250 characters rather
            // than a code.
            Property(x => x.VehicleOwnershipType).IsRequired().HasMaxLength(250);

            // Creator is required and updater optional; neither cascades, so users with ownership
            // records cannot be removed by cascade.
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }
    }
}
