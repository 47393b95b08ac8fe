/*
 * Configures EF6 storage for a return-load plan. The plan links a vehicle and an order vehicle to
 * its current transport order, with an optional return order and an optional return destination.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleReturnLoadPlanMap : AppEntityTypeConfiguration<TransportVehicleReturnLoadPlan>
    {
        public TransportVehicleReturnLoadPlanMap()
        {
            HasKey(x => x.Id);

            //------------------------

            HasRequired(x => x.TransportVehicle).WithMany().HasForeignKey(x => x.TransportVehicleId);
            HasRequired(x => x.TransportOrderVehicle).WithMany().HasForeignKey(x => x.TransportOrderVehicleId);
            // Only these three references switch cascade delete off. The vehicle and order-vehicle
            // links above keep EF's default delete behaviour, and the two return keys are
            // nullable.
            HasRequired(x => x.CurrentTransportOrder).WithMany().HasForeignKey(x => x.CurrentTransportOrderId).WillCascadeOnDelete(false);
            HasOptional(x => x.ReturnTransportOrder).WithMany().HasForeignKey(x => x.ReturnTransportOrderId).WillCascadeOnDelete(false);
            HasOptional(x => x.ReturnTransportDestination).WithMany().HasForeignKey(x => x.ReturnTransportDestinationId).WillCascadeOnDelete(false);
        }
    }
}
