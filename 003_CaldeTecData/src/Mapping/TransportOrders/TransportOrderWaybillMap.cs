/*
 * Configures EF6 storage for a waybill: an Id key, a required link to its transport order (which
 * the order exposes as TransportOrderWaybills), required links to an order vehicle, a waybill type
 * and the creating user, and an optional last-updating user.
 */
using CaldeTec.Core.Domain.TransportOrders;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.TransportOrders
{
    public class TransportOrderWaybillMap : AppEntityTypeConfiguration<TransportOrderWaybill>
    {
        public TransportOrderWaybillMap()
        {
            HasKey(x => x.Id);

            //------------------------

            HasRequired(x => x.TransportOrder).WithMany(y => y.TransportOrderWaybills).HasForeignKey(x => x.TransportOrderId).WillCascadeOnDelete(false);
            // Every relationship here has cascade delete switched off, so deleting an order,
            // vehicle, type or user fails while a waybill still references it.
            HasRequired(x => x.TransportOrderVehicle).WithMany().HasForeignKey(x => x.TransportOrderVehicleId).WillCascadeOnDelete(false);
            HasRequired(x => x.WaybillType).WithMany().HasForeignKey(x => x.WaybillTypeId).WillCascadeOnDelete(false);
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            // HasOptional makes LastUpdatedByUserId a nullable column.
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }
    }
}
