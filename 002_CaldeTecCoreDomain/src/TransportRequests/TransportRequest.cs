/*
 * Models a transport request posted by a company: planned dates, vehicle needs, volume and tonnage
 * figures, bidding and payment options and visibility settings. Type, bidding type and payment
 * type are stored as int ids and exposed again as enums through casts, the last two as nullable.
 * Five child collections (biddings, destinations, invitees, files and FAQs) are each created empty
 * on first read. The boolean Has flags and their matching amounts are separate properties that the
 * class never ties together.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.TransportRequests
{
    public class TransportRequest : BaseEntity
    {
        /// <summary>
        /// Backing fields for the five child collections; each stays null until its property is
        /// first read or assigned.
        /// </summary>
        private ICollection<TransportRequestBidding> _transportRequestBiddings;
        private ICollection<TransportRequestDestination> _transportRequestDestinations;
        private ICollection<TransportRequestInvitee> _transportRequestInvitees;
        private ICollection<TransportRequestFile> _transportRequestFiles;
        private ICollection<TransportRequestFaq> _transportRequestFaqs;

        public int CompanyId { get; set; }
        public int UserId { get; set; }
        public int TransportRequestTypeId { get; set; }
        /// <summary>
        /// Cast view over TransportRequestTypeId with no range check; setting it writes the enum's
        /// int back into the id.
        /// </summary>
        public TransportRequestType TransportRequestType
        { 
            get { return (TransportRequestType)this.TransportRequestTypeId; }
            set { this.TransportRequestTypeId = (int)value; }
        }
        /// <summary>
        /// Both planned dates are nullable, and the class does not check that unloading comes after
        /// loading.
        /// </summary>
        public DateTime? PlannedLoadingDateTime { get; set; }
        public DateTime? PlannedUnloadingDateTime { get; set; }
        public string TransportRequestNumber { get; set; }
        public int? TransportVehicleTypeId { get; set; }
        public int? TransportVehicleBoxTypeId { get; set; }
        public string TransportRequestName { get; set; }
        public string Description { get; set; }
        public int TransportRequestStatusId { get; set; }
        public DateTime TransportRequestCreateDate { get; set; }
        /// <summary>
        /// IsTemporary, IsDeleted and InvitesSent are stored flags; this class neither sets nor
        /// reads them.
        /// </summary>
        public bool IsTemporary { get; set; }
        public bool IsDeleted { get; set; }
        public int? DeletedByUserId { get; set; }
        public DateTime? RecordUpdateDate { get; set; }
        public bool InvitesSent { get; set; }
        /// <summary>
        /// The totals and averages are stored values; AverageWeightPerVehicle is not computed from
        /// TotalTransportWeight and NumberOfTransportVehicle here.
        /// </summary>
        public decimal? TotalTransportVolume { get; set; }
        public decimal? TotalTransportWeight { get; set; }
        public int? NumberOfTransportVehicle { get; set; }
        public decimal? AverageVolumePerVehicle { get; set; }
        public decimal? AverageWeightPerVehicle { get; set; }
        /// <summary>
        /// Daily and monthly rounds and tonnage are independent nullable fields; none is derived
        /// from another.
        /// </summary>
        public int? DailyRounds { get; set; }
        public decimal? DailyTonnage { get; set; }
        public int? MonthlyRounds { get; set; }
        public decimal? MonthlyTonnage { get; set; }
        public DateTime? ProjectStartDate { get; set; }
        public DateTime? ProjectEndDate { get; set; }
        public int? TransportRequestBiddingTypeId { get; set; }
        public TransportRequestBiddingType? TransportRequestBiddingType
        {
            // A null id gives null; otherwise the id is cast, so an id of 2 gives the enum value 2
            // whether or not a member is named for it.
            get { return this.TransportRequestBiddingTypeId == null ? null : (TransportRequestBiddingType?)((TransportRequestBiddingType)this.TransportRequestBiddingTypeId); }
            // Assigning null clears the id; any other value is stored as its underlying int.
            set { this.TransportRequestBiddingTypeId = value == null ? null : (int?)value; }
        }
        public bool HasStopoverCost { get; set; }
        public bool HasAccommodationCost { get; set; }
        /// <summary>
        /// The flag and the amount below are independent: the flag can be true with a null amount,
        /// or false with one set.
        /// </summary>
        public bool HasGuarenteeOfTonnagePerVehicle { get; set; }
        public int? GuarenteeOfTonnagePerVehicle { get; set; }
        /// <summary>
        /// Holds several license ids in one string; this class does not parse or check it.
        /// </summary>
        public string RequiredLicenseIds { get; set; }
        public bool HasFinancialLiabilityInsurance { get; set; }
        public bool IsPublic { get; set; }
        public bool HideCompanyName { get; set; }
        /// <summary>
        /// Nullable, so a request may have no expiry; nothing here compares it with the current
        /// time.
        /// </summary>
        public DateTime? TransportRequestExpireDate { get; set; }
        public int? TransportRequestPaymentTypeId { get; set; }
        public TransportRequestPaymentType? TransportRequestPaymentType
        {
            // Same null-preserving cast pattern as the bidding type: a null id reads as null and a
            // null value clears the id.
            get { return this.TransportRequestPaymentTypeId == null ? null : (TransportRequestPaymentType?)((TransportRequestPaymentType)this.TransportRequestPaymentTypeId); }
            set { this.TransportRequestPaymentTypeId = value == null ? null : (int?)value; }
        }
        public string TransportRequestPaymentDetail { get; set; }
        public string TransportRequestPaymentDetail2 { get; set; }
        public int? TargetingCategoryId { get; set; }

        #region Navigation properties

        public virtual Company Company { get; set; }
        public virtual User User { get; set; }
        public virtual TransportVehicleType TransportVehicleType { get; set; }
        public virtual TransportVehicleBoxType TransportVehicleBoxType { get; set; }
        public virtual TransportRequestStatus TransportRequestStatus { get; set; }
        public virtual User DeletedByUser { get; set; }
        public virtual CompanyCategory TargetingCategory { get; set; }
        public virtual ICollection<TransportRequestBidding> TransportRequestBiddings
        {
            // First read on a new request stores and returns an empty List, so adding the first
            // bid needs no null check; later reads return that same list.
            get { return _transportRequestBiddings ?? (_transportRequestBiddings = new List<TransportRequestBidding>()); }
            protected set { _transportRequestBiddings = value; }
        }
        public virtual ICollection<TransportRequestDestination> TransportRequestDestinations
        {
            get { return _transportRequestDestinations ?? (_transportRequestDestinations = new List<TransportRequestDestination>()); }
            protected set { _transportRequestDestinations = value; }
        }
        public virtual ICollection<TransportRequestInvitee> TransportRequestInvitees
        {
            get { return _transportRequestInvitees ?? (_transportRequestInvitees = new List<TransportRequestInvitee>()); }
            protected set { _transportRequestInvitees = value; }
        }
        public virtual ICollection<TransportRequestFile> TransportRequestFiles
        {
            get { return _transportRequestFiles ?? (_transportRequestFiles = new List<TransportRequestFile>()); }
            protected set { _transportRequestFiles = value; }
        }
        public virtual ICollection<TransportRequestFaq> TransportRequestFaqs
        {
            get { return _transportRequestFaqs ?? (_transportRequestFaqs = new List<TransportRequestFaq>()); }
            protected set { _transportRequestFaqs = value; }
        }

        #endregion
    }
}
