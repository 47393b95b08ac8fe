/*
 * Models one company's bid on a transport request: bidder and date, an optional bidding type as a
 * nullable id with an enum view, optional stopover, accommodation and guarantee costs, a total, an
 * optional currency and document, a status and a revision count.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportRequests
{
    public class TransportRequestBidding : BaseEntity
    {
        /// <summary>
        /// Each bid built through this constructor starts with RevisedCount at zero; the class has
        /// no method that raises it.
        /// </summary>
        public TransportRequestBidding()
        {
            this.RevisedCount = 0;
        }

        public int TransportRequestId { get; set; }
        public int BiddingCompanyId { get; set; }
        public int BiddingUserId { get; set; }
        public DateTime BiddingDate { get; set; }
        public string BiddingNote { get; set; }
        public int? TransportRequestBiddingTypeId { get; set; }
        public TransportRequestBiddingType? TransportRequestBiddingType
        {
            // A null id reads as null; any other id is cast to the enum without a range check.
            get { return this.TransportRequestBiddingTypeId == null ? null : (TransportRequestBiddingType?)((TransportRequestBiddingType)this.TransportRequestBiddingTypeId); }
            set { this.TransportRequestBiddingTypeId = value == null ? null : (int?)value; }
        }
        public bool HasStopoverCost { get; set; }
        /// <summary>
        /// Each Has flag sits beside a nullable cost that the class never checks against it.
        /// </summary>
        public decimal? StopoverCost { get; set; }
        public bool HasFinancialLiabilityInsurance { get; set; }
        public int TransportRequestBiddingStatusId { get; set; }
        public int RevisedCount { get; set; }
        public bool HasAccommodationCost { get; set; }
        public decimal? TotalAccommodationCost { get; set; }
        public bool HasGuaranteeRequest { get; set; }
        public decimal? GuaranteeRequestCost { get; set; }
        /// <summary>
        /// Stored as given; it is not summed from the stopover, accommodation and guarantee costs
        /// here.
        /// </summary>
        public decimal? TotalBiddingAmount { get; set; }
        public int? CurrencyId { get; set; }
        public DateTime? RecordUpdateDate { get; set; }


        /// <summary>
        /// Nullable, so a bid may carry no document.
        /// </summary>
        public int? DocumentId { get; set; }


        #region Navigation properties

        public virtual TransportRequest TransportRequest { get; set; }
        public virtual Company BiddingCompany { get; set; }
        public virtual User BiddingUser { get; set; }
        public virtual TransportRequestBiddingStatus TransportRequestBiddingStatus { get; set; }
        public virtual Currency Currency { get; set; }
        public virtual Document Document { get; set; }
        #endregion
    }
}
