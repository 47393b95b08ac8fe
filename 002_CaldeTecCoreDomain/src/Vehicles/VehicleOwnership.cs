/*
 * Holds one kind of vehicle ownership by name, with a monthly-payment flag, a deletion flag,
 * timestamps and the creating and last-updating users.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Vehicles
{
    /// <summary>
    /// Ownership of a vehicle or trailer (own, rented ...).
    /// </summary>
    public class VehicleOwnership : BaseEntity
    {
        public string VehicleOwnershipType { get; set; }
        public bool IsIncludedMonthlyPayment { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Nullable, unlike CreatedByUserId, so a row may have no last updater; the matching
        /// navigation is then null.
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }

        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
