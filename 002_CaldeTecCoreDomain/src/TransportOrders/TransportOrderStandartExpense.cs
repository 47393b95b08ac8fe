/*
 * Holds a standard expense amount for a pair of destinations, optionally narrowed to a vehicle
 * type and category, for one expense type and valid between a start and end date, with audit
 * fields and a deletion flag.
 */
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using System;

namespace CaldeTec.Core.Domain.TransportOrders
{
    public class TransportOrderStandartExpense : BaseEntity
    {
        public int ParentTransportDestinationId { get; set; }
        public int TransportDestinationId { get; set; }
        /// <summary>
        /// Both vehicle filters are nullable, so a row can apply with either, both or neither
        /// given.
        /// </summary>
        public int? TransportVehicleTypeId { get; set; }
        public int? TransportVehicleCategoryId { get; set; }
        public int ExpenseTypeId { get; set; }
        public decimal ExpenseAmount { get; set; }
        /// <summary>
        /// Both validity bounds are required; the class itself does not check that the start is
        /// before the end.
        /// </summary>
        public DateTime ValidityStart { get; set; }
        public DateTime ValidityEnd { get; set; }
        /// <summary>
        /// Here the creating and updating users are plain int ids with no navigation objects.
        /// </summary>
        public int CreatedByUser { get; set; }
        public DateTime CreatedOn { get; set; }
        public int? UpdatedByUser { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public bool IsDeleted { get; set; }

        #region Navigation properties

        public virtual TransportDestination ParentTransportDestination { get; set; }

        public virtual TransportDestination TransportDestination { get; set; }

        public virtual TransportVehicleType TransportVehicleType { get; set; }

        public virtual TransportVehicleCategory TransportVehicleCategory { get; set; }

        public virtual ExpenseType ExpenseType { get; set; }

        #endregion
    }
}
