/*
 * Maps the assignment of a trailer to a vehicle, with a navigation collection on both sides, and
 * records the user who made the assignment.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleTrailerMap : AppEntityTypeConfiguration<TransportVehicleTrailer>
    {
        public TransportVehicleTrailerMap()
        {
            HasKey(x => x.Id);

            HasRequired(x => x.TransportVehicle)
                .WithMany(y => y.TransportVehicleTrailers)
                .HasForeignKey(x => x.TransportVehicleId);

            HasRequired(x => x.Trailer)
                .WithMany(y => y.TrailerTransportVehicles)
                .HasForeignKey(x => x.TrailerId);

            // Only this user link has cascade turned off; the vehicle and trailer links keep the
            // default for required relationships.
            HasRequired(x => x.AssignmentUser)
                .WithMany()
                .HasForeignKey(x => x.AssignmentUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
