/*
 * Maps vehicle-to-destination assignments, each row joining one vehicle, one destination and the
 * user who made the assignment.
 */
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleDestinationMap : AppEntityTypeConfiguration<TransportVehicleDestination>
    {
        public TransportVehicleDestinationMap()
        {
            HasKey(x => x.Id);

            HasRequired(x => x.TransportVehicle)
                .WithMany(y => y.TransportVehicleDestinations)
                .HasForeignKey(x => x.TransportVehicleId);

            // WithMany() with no argument gives the destination no collection leading back to
            // these rows; only the vehicle side has one.
            HasRequired(x => x.TransportDestination)
                .WithMany()
                .HasForeignKey(x => x.TransportDestinationId);

            // Cascade is off only for the user link, so deleting a user who made assignments is
            // refused.
            HasRequired(x => x.AssignmentUser)
                .WithMany()
                .HasForeignKey(x => x.AssignmentUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
