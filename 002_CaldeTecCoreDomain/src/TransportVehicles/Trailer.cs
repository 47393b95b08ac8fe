/*
 * Trailer record owned by a company and linked to a destination, an ownership type and a license
 * owner, with optional brand, model, type, value and value-currency details. Its two child
 * collections, expenses and links to transport vehicles, are created on first read, so callers can
 * add to them without a null check. Flags track use, activity and soft deletion, alongside created
 * and updated audit fields.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Vehicles;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    public class Trailer : BaseEntity
    {
        /// <summary>
        /// Backing fields for the two collections; they stay null until a getter or the protected
        /// setter fills them.
        /// </summary>
        private ICollection<TransportVehicleExpense> _trailerExpenses;
        private ICollection<TransportVehicleTrailer> _trailerTransportVehicles;

        public int OwnerCompanyId { get; set; }
        public int? BrandId { get; set; }
        public int? VehicleModelId { get; set; }
        public int? TrailerTypeId { get; set; }
        public int TransportDestinationId { get; set; }
        public int VehicleOwnershipId { get; set; }
        public string PlateNumber { get; set; }
        public int? ModelYear { get; set; }
        public int? PalletCount { get; set; }
        /// <summary>
        /// Aracın kendi içindeki kodu
        /// </summary>
        public string TrailerCode { get; set; }
        public string FrameNumber { get; set; }
        public DateTime? EntryDate { get; set; }
        /// <summary>
        /// The value and its currency id are separate nullable fields, and this class does not make
        /// either one require the other.
        /// </summary>
        public decimal? VehicleValue { get; set; }
        public int? VehicleValueCurrencyId { get; set; }
        public bool IsInUse { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public string Comment { get; set; }
        public int TrailerLicenseOwnershipId { get; set; }

        public virtual Company OwnerCompany { get; set; }
        public virtual VehicleBrand Brand { get; set; }
        public virtual VehicleBrandModel VehicleBrandModel { get; set; }
        public virtual TrailerType TrailerType { get; set; }
        public virtual TransportDestination TransportDestination { get; set; }
        public virtual VehicleOwnership VehicleOwnership { get; set; }
        public virtual Currency VehicleValueCurrency { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
        public virtual TransportVehicleLicenseOwner TrailerLicenseOwner { get; set; }
        public virtual ICollection<TransportVehicleExpense> TrailerExpenses
        {
            // Reading returns the existing collection, or stores and returns a new empty List, so
            // the result is never null. A null assigned through the setter is replaced on the next
            // read.
            get => _trailerExpenses ?? (_trailerExpenses = new List<TransportVehicleExpense>());
            protected set => _trailerExpenses = value;

        }
        public virtual ICollection<TransportVehicleTrailer> TrailerTransportVehicles
        {
            get => _trailerTransportVehicles ?? (_trailerTransportVehicles = new List<TransportVehicleTrailer>());
            protected set => _trailerTransportVehicles = value;

        }
    }
}
