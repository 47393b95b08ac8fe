/*
 * Maps TransportOrderVehicleRouteHistory entries, each tied to a vehicle route, a new transport
 * status and a user.
 */
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Data.Mapping.TransportOrders
{
    public class TransportOrderVehicleRouteHistoryMap : AppEntityTypeConfiguration<TransportOrderVehicleRouteHistory>
    {
        public TransportOrderVehicleRouteHistoryMap()
        {
            HasKey(x => x.Id);

            // No WillCascadeOnDelete call here, so this required link takes its delete behaviour
            // from the model's conventions; under Entity Framework's default convention it
            // cascades and removes a route's history with the route.
            HasRequired(x => x.TransportOrderVehicleRoute)
                .WithMany()
                .HasForeignKey(x => x.TransportOrderVehicleRouteId);

            HasRequired(x => x.NewTransportStatus)
                .WithMany()
                .HasForeignKey(x => x.NewTransportStatusId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.User)
                .WithMany()
                .HasForeignKey(x => x.UserId)
                .WillCascadeOnDelete(false);



        }
    }
}
