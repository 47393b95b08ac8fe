/*
 * One calculated decimal for a clearance balance, tied to a formula parameter and a destination
 * and stamped with its calculation date, plus soft-delete and audit fields.
 */
using CaldeTec.Core.Domain.Formulas;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleClearanceBalanceDetail : BaseEntity
    {
        public int TransportVehicleClearanceBalanceId { get; set; }
        public int FormulaParameterId { get; set; }
        /// <summary>
        /// An optional id with no navigation property, so this class does not fix what it refers
        /// to.
        /// </summary>
        public int? RelatedId { get; set; }
        public DateTime CalculationDate { get; set; }
        public decimal CalculatedValue { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? UpdatedByUserId { get; set; }
        /// <summary>
        /// A required destination id, unlike the nullable one on TransportVehicleClearance.
        /// </summary>
        public int TransportDestinationId { get; set; }

        public virtual TransportVehicleClearanceBalance TransportVehicleClearanceBalance { get; set; }
        public virtual FormulaParameter FormulaParameter { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User UpdatedByUser { get; set; }
        public virtual TransportDestination TransportDestination { get; set; }
    }
}
