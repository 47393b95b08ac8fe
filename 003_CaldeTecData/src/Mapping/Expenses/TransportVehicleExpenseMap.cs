/*
 * Maps vehicle expense records to their table: a decimal amount, an optional comment, a required
 * expense type and creator, and optional links to a transport order, vehicle, trailer, vendor and
 * last updater. Cascade delete is turned off on every link, so removing any referenced row never
 * removes expense records, and the database blocks the delete while expenses still point at it.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Vendors;

namespace CaldeTec.Data.Mapping.Expenses
{
    public class TransportVehicleExpenseMap : AppEntityTypeConfiguration<TransportVehicleExpense>
    {
        #region Constructor

        public TransportVehicleExpenseMap()
        {
            HasKey(x => x.Id);
            // Amounts keep two decimal places, for example 1250.75, with up to 16 digits before
            // the point.
            Property(x => x.ExpenseAmount).HasPrecision(18, 2);
            Property(x => x.Comment).HasMaxLength(1000);
            // Every expense must name its expense type.
            HasRequired(x => x.ExpenseType).WithMany().HasForeignKey(x => x.ExpenseTypeId).WillCascadeOnDelete(false);
            // Order, vehicle and trailer are all optional, so an expense can stand alone or be
            // tied to any of them.
            HasOptional(x => x.TransportOrder).WithMany().HasForeignKey(x => x.TransportOrderId).WillCascadeOnDelete(false);
            // The vehicle side lists its expenses in TransportVehicleExpenses.
            HasOptional(x => x.TransportVehicle).WithMany(y => y.TransportVehicleExpenses).HasForeignKey(x => x.TransportVehicleId).WillCascadeOnDelete(false);
            // The trailer side lists its expenses in TrailerExpenses.
            HasOptional(x => x.Trailer).WithMany(y => y.TrailerExpenses).HasForeignKey(x => x.TrailerId).WillCascadeOnDelete(false);
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
            // The vendor is optional and vendors get no back collection.
            HasOptional(x => x.Vendor).WithMany().HasForeignKey(x => x.VendorId).WillCascadeOnDelete(false);
        }

        #endregion
    }
}
