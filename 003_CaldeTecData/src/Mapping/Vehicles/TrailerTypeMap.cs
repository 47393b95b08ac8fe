/*
 * Maps TrailerType for Entity Framework: Id key, a required name of up to 100 characters, and two
 * user links.
 */
using CaldeTec.Core.Domain.Vehicles;

namespace CaldeTec.Data.Mapping.Vehicles
{
    public class TrailerTypeMap : AppEntityTypeConfiguration<TrailerType>
    {
        public TrailerTypeMap()
        {
            HasKey(x => x.Id);

            Property(x => x.TrailerTypeName).IsRequired().HasMaxLength(100);

            // Cascade delete is off for both user links, so deleting a user does not delete its
            // trailer types.
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }
    }
}
