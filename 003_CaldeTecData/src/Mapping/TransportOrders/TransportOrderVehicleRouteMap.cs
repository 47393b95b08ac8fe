/*
 * Maps TransportOrderVehicleRoute, a route row for a vehicle of a transport order. It has an
 * optional delivery number of up to 50 characters and required links to the order, the vehicle, a
 * request destination and a status.
 */
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Data.Mapping.TransportOrders
{
    public class TransportOrderVehicleRouteMap : AppEntityTypeConfiguration<TransportOrderVehicleRoute>
    {
        public TransportOrderVehicleRouteMap()
        {
            HasKey(x => x.Id);

            Property(x => x.DeliveryNumber)
                  .HasMaxLength(50);

            HasRequired(x => x.TransportOrder)
                .WithMany()
                .HasForeignKey(x => x.TransportOrderId)
                .WillCascadeOnDelete(false);

            // The only link in this file exposed on the other side, as
            // TransportOrderVehicle.TransportOrderVehicleRoutes; it sets no cascade option, so its
            // delete behaviour follows the model's conventions.
            HasRequired(x => x.TransportOrderVehicle)
                .WithMany(y=>y.TransportOrderVehicleRoutes)
                .HasForeignKey(x => x.TransportOrderVehicleId);

            HasRequired(x => x.TransportRequestDestination)
                .WithMany()
                .HasForeignKey(x => x.TransportRequestDestinationId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.TransportStatus)
                .WithMany()
                .HasForeignKey(x => x.TransportStatusId)
              .WillCascadeOnDelete(false);
        }
    }
}
