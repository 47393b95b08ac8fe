/*
 * Per-account result of a vehicle clearance. It holds a transfer count, a cleared amount in a
 * currency, optional kilometre and fuel figures, a plate number and approval state. Its detail
 * rows, each holding one calculated value, sit in a collection created empty on first read. It
 * points back to its clearance by both id and navigation.
 */
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleClearanceBalance : BaseEntity
    {
        private ICollection<TransportVehicleClearanceBalanceDetail> _clearanceBalanceDetails;

        public int TransportVehicleClearanceId { get; set; }
        public int CurrentAccountId { get; set; }
        public int TotalTransferCount { get; set; }
        public decimal TotalClearanceAmount { get; set; }
        /// <summary>
        /// The kilometre and fuel totals, the fuel unit price and the max consumption rate are all
        /// nullable, so null means not supplied, which is distinct from zero.
        /// </summary>
        public int? TotalActualKM { get; set; }
        public int? TotalExtraKM { get; set; }
        public decimal? TotalFuelNeed { get; set; }
        public decimal? TotalFuelPurchased { get; set; }
        public decimal? SelectedFuelPurchased { get; set; }
        public decimal? SelectedFuelPurchasedFurthestKm { get; set; }
        public decimal? FuelUnitPrice { get; set; }
        public decimal? MaxConsumptionRate { get; set; }
        public int CurrencyId { get; set; }
        /// <summary>
        /// The plate number is stored as text on the balance itself rather than only reached
        /// through the clearance's vehicle.
        /// </summary>
        public string PlateNumber { get; set; }
        public bool IsApproved { get; set; }
        public DateTime? ApprovedDate { get; set; }
        public int? ApprovedByUserId { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? UpdatedByUserId { get; set; }
        /// <summary>
        /// A plain int that is 0 until set.
        /// </summary>
        public int NonWorkingDaysCount { get; set; }

        public virtual TransportVehicleClearance TransportVehicleClearance { get; set; }
        public virtual ICollection<TransportVehicleClearanceBalanceDetail> ClearanceBalanceDetails
        {
            // Never null after a read, and the protected setter lets only this class or a subclass
            // replace the list.
            get => _clearanceBalanceDetails ?? (_clearanceBalanceDetails = new List<TransportVehicleClearanceBalanceDetail>());
            protected set => _clearanceBalanceDetails = value;
        }
        public virtual CurrentAccount CurrentAccount { get; set; }
        public virtual Currency Currency { get; set; }
        public virtual User ApprovedByUser { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User UpdatedByUser { get; set; }
    }
}
