/*
 * Clearance record for a company over the period from ClearanceFromDate to ClearanceToDate, with
 * an optional transport vehicle and an optional destination. It carries approval state,
 * calculation bookkeeping, and counts of orders and vehicles. It links many-valued sets of
 * regions, transport orders, warehouses and per-account balances. Each of the four collections is
 * created empty on first read, so code can add to it straight away.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class TransportVehicleClearance : BaseEntity
    {
        private ICollection<Region> _regions;
        private ICollection<TransportOrder> _transportOrders;
        /// <summary>
        /// Warehouses holds TransportDestination entities, the same type as the single
        /// TransportDestination link, but as a separate many-valued set.
        /// </summary>
        private ICollection<TransportDestination> _warehouses;
        private ICollection<TransportVehicleClearanceBalance> _clearanceBalances;

        public int CompanyId { get; set; }
        /// <summary>
        /// Both ids are nullable, so a clearance can be stored with neither a vehicle nor a
        /// destination set.
        /// </summary>
        public int? TransportVehicleId { get; set; }
        public int? TransportDestinationId { get; set; }
        public DateTime TransportVehicleClearanceDate { get; set; }
        public DateTime ClearanceFromDate { get; set; }
        public DateTime ClearanceToDate { get; set; }
        public bool IsApproved { get; set; }
        public DateTime? ApprovedDate { get; set; }
        public int? ApprovedByUserId { get; set; }
        public string ClearanceDescription { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? UpdatedByUserId { get; set; }
        /// <summary>
        /// CalculationDate stays null until set. CalculationTries and ClearanceStatus are plain
        /// ints that start at 0, and this class puts no limit or meaning on either.
        /// </summary>
        public DateTime? CalculationDate { get; set; }
        public int CalculationTries { get; set; }
        public int ClearanceStatus { get; set; }
        public int TotalOrder { get; set; } //Siparis Sayisi
        public int TotalVehicle { get; set; } //Arac Sayisi
        public int CalculatedVehicle { get; set; } // Hesaplanan arac sayisi

        public virtual Company Company { get; set; }
        public virtual TransportVehicle TransportVehicle { get; set; }
        public virtual TransportDestination TransportDestination { get; set; }
        public virtual User ApprovedByUser { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User UpdatedByUser { get; set; }
        public virtual ICollection<Region> Regions
        {
            get => _regions ?? (_regions = new List<Region>());
            protected set => _regions = value;
        }
        public virtual ICollection<TransportOrder> TransportOrders
        {
            get => _transportOrders ?? (_transportOrders = new List<TransportOrder>());
            protected set => _transportOrders = value;
        }
        public virtual ICollection<TransportDestination> Warehouses
        {
            get => _warehouses ?? (_warehouses = new List<TransportDestination>());
            protected set => _warehouses = value;
        }
        public virtual ICollection<TransportVehicleClearanceBalance> ClearanceBalances
        {
            // Same pattern as the other three collections: the first read stores a new empty List,
            // and later reads return that same list.
            get => _clearanceBalances ?? (_clearanceBalances = new List<TransportVehicleClearanceBalance>());
            protected set => _clearanceBalances = value;
        }
    }
}
