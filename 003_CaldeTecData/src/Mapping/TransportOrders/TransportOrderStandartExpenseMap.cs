/*
 * Configures how EF6 stores a transport-order standard expense: an Id primary key and four
 * required foreign keys, to a parent destination, a destination, a vehicle type and an expense
 * type.
 */
using CaldeTec.Core.Domain.TransportOrders;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.TransportOrders
{
    public class TransportOrderStandartExpenseMap : AppEntityTypeConfiguration<TransportOrderStandartExpense>
    {
        public TransportOrderStandartExpenseMap()
        {
            HasKey(x => x.Id);

            // WithMany() gives the referenced entity no back collection. With cascade delete off,
            // a referenced row can't be deleted while an expense still points at it.
            HasRequired(x => x.ParentTransportDestination).WithMany().HasForeignKey(x => x.ParentTransportDestinationId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportDestination).WithMany().HasForeignKey(x => x.TransportDestinationId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportVehicleType).WithMany().HasForeignKey(x => x.TransportVehicleTypeId).WillCascadeOnDelete(false);
            HasRequired(x => x.ExpenseType).WithMany().HasForeignKey(x => x.ExpenseTypeId).WillCascadeOnDelete(false);
        }
    }
}
