/*
 * Models a transport order: scalar ids and audit fields for its request, bidding, status,
 * companies and users, plus navigation properties to those objects and three child collections for
 * attachments, vehicles and waybills. Each collection getter creates an empty List the first time
 * it is read, so callers can enumerate or add without a null check. PlateNumber is recomputed from
 * the vehicles collection on every read. Nothing in the class keeps an id and its matching
 * navigation property in step; each is set on its own.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using Melritor.Observer.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Core.Domain.TransportOrders
{
    public class TransportOrder : BaseEntity,IObservable
    {
        /// <summary>
        /// Backing fields for the child collections; each stays null until its property is first
        /// read or assigned.
        /// </summary>
        private ICollection<TransportOrderAttachment> _transportOrderAttachments;
        private ICollection<TransportOrderVehicle> _transportOrderVehicles;
        private ICollection<TransportOrderWaybill> _transportOrderWaybills;

        public int TransportRequestId { get; set; }
        /// <summary>
        /// Nullable, so an order can be stored with no bidding behind it, while TransportRequestId
        /// is a required int.
        /// </summary>
        public int? TransportRequestBiddingId { get; set; }
        public int TransportOrderStatusId { get; set; }
        public int CarrierCompanyId { get; set; }
        public int ContractorCompanyId { get; set; }
        public string ContractorNote { get; set; }
        public string TransportOrderNumber { get; set; }
        public DateTime TransportOrderDate { get; set; }
        public int TransportOrderOpenedByUserId { get; set; }
        public string Description { get; set; }
        public int TransportOrderCreatedByUserId { get; set; }
        public DateTime TransportOrderCreatedDate { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public DateTime? RecordUpdateDate { get; set; }
        /// <summary>
        /// Deletion is a flag on the row; setting it here does not fill DeletedByUserId or any
        /// date.
        /// </summary>
        public bool IsDeleted { get; set; }
        public int? DeletedByUserId { get; set; }
        public string TemplateName { get; set; }
        public bool IsOwned { get; set; }
        public string ServiceCode { get; set; }
        /// <summary>
        /// Nullable, so "no toll recorded" (null) stays distinct from a toll of zero.
        /// </summary>
        public decimal? TollFee { get; set; }
        public int TransferTypeId { get; set; }
        public int? TransportVehicleClearanceBalanceId { get; set; }
        public int? TransportDestinationRouteId { get; set; }
        /// <summary>
        /// A plain stored value that defaults to 0; this class does not total it from vehicles or
        /// materials.
        /// </summary>
        public decimal TotalWeight { get; set; }

        #region Navigation properties

        /// <summary>
        /// Navigation properties are virtual, so a subclass can override them; assigning one leaves
        /// the matching scalar id unchanged.
        /// </summary>
        public virtual TransportRequest TransportRequest { get; set; }
        public virtual TransportRequestBidding TransportRequestBidding { get; set; }
        public virtual TransportOrderStatus TransportOrderStatus { get; set; }
        public virtual Company CarrierCompany { get; set; }
        public virtual Company ContractorCompany { get; set; }
        public virtual User TransportOrderOpenedByUser { get; set; }
        public virtual User TransportOrderCreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
        public virtual User DeletedByUser { get; set; }
        public virtual TransferType TransferType { get; set; }
        public virtual TransportVehicleClearanceBalance TransportVehicleClearanceBalance { get; set; }
        public virtual TransportDestination TransportDestinationRoute { get; set; }
        public virtual ICollection<TransportOrderAttachment> TransportOrderAttachments
        {
            // On first read of a new order the field is null, a new empty List is stored and
            // returned, and later reads get that same instance, so Count is 0 rather than a
            // NullReferenceException.
            get { return _transportOrderAttachments ?? (_transportOrderAttachments = new List<TransportOrderAttachment>()); }
            // Protected, so outside code cannot swap the collection, only add to or remove from
            // the one it gets.
            protected set { _transportOrderAttachments = value; }
        }
        public virtual ICollection<TransportOrderVehicle> TransportOrderVehicles
        {
            get { return _transportOrderVehicles ?? (_transportOrderVehicles = new List<TransportOrderVehicle>()); }
            protected set { _transportOrderVehicles = value; }
        }

        /// <summary>
        /// Plate of the order's first vehicle that is not deleted; null when it has none. Read-only, so not stored.
        /// </summary>
        public string PlateNumber
        {
            // Walks the vehicles in the collection's enumeration order and takes the first with
            // IsDeleted false; it also yields null when that row's TransportVehicle is null.
            // Reading it on a fresh order creates the empty vehicles list as a side effect.
            get { return TransportOrderVehicles.FirstOrDefault(x => !x.IsDeleted)?.TransportVehicle?.VehiclePlateNumber; }
        }

        public virtual ICollection<TransportOrderWaybill> TransportOrderWaybills
        {
            get { return _transportOrderWaybills ?? (_transportOrderWaybills = new List<TransportOrderWaybill>()); }
            protected set { _transportOrderWaybills = value; }
        }
        #endregion
    }
}
