/*
 * Carries one bidding on a transport request for editing and display, checked by
 * TransportRequestBiddingValidator. Most values come in pairs: an id or raw amount, plus a name or
 * ...Formatted string set beside it. This pairing covers company, user, type, status, each cost,
 * the total and the currency. The bidding type is stored only as TransportRequestBiddingTypeId,
 * and the TransportRequestBiddingType property converts it to and from the enum on each access.
 * The constructor creates the option lists and the two nested models, so a new instance exposes
 * none of them as null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Models.TransportRequestBiddings
{
    [Validator(typeof(Validators.TransportRequestBiddings.TransportRequestBiddingValidator))]
    public class TransportRequestBiddingModel : BaseAppEntityModel
    {
        public TransportRequestBiddingModel()
        {
            AvailableTransportRequestBiddingTypes = new List<SelectListItem>();
            AvailableTransportRequestBiddingStatuses = new List<SelectListItem>();
            AvailableCurrencies = new List<SelectListItem>();

            TransportRequestModel = new TransportRequestModel();
            TransportRequestBiddingStatusModel = new TransportRequestBiddingStatusModel();
        }

        public int TransportRequestId { get; set; }
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.TransportRequest")]
        public string TransportRequestNumber { get; set; }

        /// <summary>
        /// BiddingCompanyId and BiddingCompanyName share one resource key, so both show the same
        /// label. Type, status, total amount and document are paired the same way.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.BiddingCompany")]
        public int BiddingCompanyId { get; set; }
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.BiddingCompany")]
        public string BiddingCompanyName { get; set; }

        public int BiddingUserId { get; set; }
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.BiddingUser")]
        public string BiddingUserFullName { get; set; }

        /// <summary>
        /// BiddingDate is non-nullable, so a new model holds DateTime.MinValue. BiddingDateShort is
        /// a separate string and is not derived from it in this class.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.BiddingDate")]
        public DateTime BiddingDate { get; set; }
        public string BiddingDateShort { get; set; }

        /// <summary>
        /// AllowHtml makes ASP.NET MVC request validation skip this property, so a posted note that
        /// contains markup is accepted instead of raising a request validation error.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.BiddingNote")]
        [AllowHtml]
        public string BiddingNote { get; set; }


        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.TransportRequestBiddingType")]
        public int? TransportRequestBiddingTypeId { get; set; }
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.TransportRequestBiddingType")]
        public string TransportRequestBiddingTypeName { get; set; }
        /// <summary>
        /// Computed view over TransportRequestBiddingTypeId with no storage of its own. The getter
        /// returns null when the id is null and otherwise casts the int, so an id of 2 reads as
        /// (TransportRequestBiddingType)2. The cast does no range check, so an id that matches no
        /// member still yields an enum value.
        /// </summary>
        public TransportRequestBiddingType? TransportRequestBiddingType
        {
            get
            {
                if (!TransportRequestBiddingTypeId.HasValue)
                    return null;

                return (TransportRequestBiddingType)TransportRequestBiddingTypeId.Value;
            }
            set
            {
                // Setting null clears the id, and setting a member stores its underlying int.
                // Reading the property back therefore returns the same member.
                TransportRequestBiddingTypeId = value != null ? (int )value.Value : (int?)null;
            }
        }

        /// <summary>
        /// The class does not link this flag to StopoverCost or StopoverCostFormatted; each of the
        /// three is set on its own. The accommodation and guarantee groups follow the same pattern.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.HasStopoverCost")]
        public bool HasStopoverCost { get; set; }
        public decimal? StopoverCost { get; set; }
        public string StopoverCostFormatted { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.HasFinancialLiabilityInsurance")]
        public bool HasFinancialLiabilityInsurance { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.TransportRequestBiddingStatus")]
        public int? TransportRequestBiddingStatusId { get; set; }
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.TransportRequestBiddingStatus")]
        public string TransportRequestBiddingStatusName { get; set; }
        public string TransportRequestBiddingStatusCssClass { get; set; }

        /// <summary>
        /// RevisedCount is a plain int that starts at 0, and IsRevisable is a separate flag.
        /// Neither is computed from the other in this class.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.RevisedCount")]
        public int RevisedCount { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.HasAccommodationCost")]
        public bool HasAccommodationCost { get; set; }
        public decimal? TotalAccommodationCost { get; set; }
        public string TotalAccommodationCostFormatted { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.HasGuaranteeRequest")]
        public bool HasGuaranteeRequest { get; set; }
        public decimal? GuaranteeRequestCost { get; set; }
        public string GuaranteeRequestCostFormatted { get; set; }

        /// <summary>
        /// TotalBiddingAmount is not summed from the individual costs here. It and its formatted
        /// string are set independently.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.TotalBiddingAmount")]
        public decimal? TotalBiddingAmount { get; set; }
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.TotalBiddingAmount")]
        public string TotalBiddingAmountFormatted { get; set; }

        /// <summary>
        /// CurrencyId pairs with AvailableCurrencies, and CurrencyName carries the matching text.
        /// Neither has a display attribute.
        /// </summary>
        public int? CurrencyId { get; set; }
        public string CurrencyName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        /// <summary>
        /// UIHint makes MVC render DocumentId with the Document template. DocumentUrl is a separate
        /// string and is not built from the id here.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.Document")]
        [UIHint("Document")]
        public int? DocumentId { get; set; }
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.Document")]
        public string DocumentUrl { get; set; }

        public bool IsRevisable { get; set; }

        /// <summary>
        /// The constructor creates both nested models, so right after construction they can be read
        /// without null checks. Their setters can still replace them with null.
        /// </summary>
        public TransportRequestModel TransportRequestModel { get; set; }
        public TransportRequestBiddingStatusModel TransportRequestBiddingStatusModel { get; set; }

        public IList<SelectListItem> AvailableTransportRequestBiddingTypes { get; set; }
        public IList<SelectListItem> AvailableTransportRequestBiddingStatuses { get; set; }
        public IList<SelectListItem> AvailableCurrencies { get; set; }
    }
}
