/*
 * Records one expense amount on a date against an expense type. It may be tied to a transport
 * order, vehicle, trailer and vendor; each of these links is nullable and independent of the
 * others. Annual fees carry a year and an optional renewal date.
 */
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Vendors;
using System;

namespace CaldeTec.Core.Domain.Expenses
{
    public class TransportVehicleExpense : BaseEntity
    {
        public int ExpenseTypeId { get; set; }
        public int? TransportOrderId { get; set; }
        public int? TransportVehicleId { get; set; }
        public int? TrailerId { get; set; }
        public int? VendorId { get; set; }
        public decimal ExpenseAmount { get; set; }
        public DateTime ExpenseDate { get; set; }
        public bool IsAnnualFee { get; set; }
        /// <summary>
        /// Non-nullable, so it holds 0 when not set, whether or not IsAnnualFee is true.
        /// </summary>
        public int ExpenseYear { get; set; }
        public DateTime? RenewalDate { get; set; }
        public string Comment { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual ExpenseType ExpenseType { get; set; }
        public virtual TransportOrder TransportOrder { get; set; }
        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual Trailer Trailer { get; set; }
        public virtual Vendor Vendor { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
