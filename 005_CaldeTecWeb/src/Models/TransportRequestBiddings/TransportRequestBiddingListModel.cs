/*
 * Holds the search filters and the dropdown option lists for a list of transport request biddings.
 * Filter input is checked by the FluentValidation validator named on the class. The constructor
 * creates every option list empty, so a new instance never exposes a null list. It also sets the
 * four Has... filters to -1, while the nullable user, date, type and status filters start as null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.TransportRequestBiddings
{
    /// <summary>
    /// The FluentValidation attribute binds validation of this model to
    /// TransportRequestBiddingListValidator, so the validation rules live in that class, not here.
    /// </summary>
    [Validator(typeof(Validators.TransportRequestBiddings.TransportRequestBiddingListValidator))]
    public class TransportRequestBiddingListModel : BaseAppModel
    {
        public TransportRequestBiddingListModel()
        {
            AvailableCompanyUsers = new List<SelectListItem>();
            AvailableBiddingTypes = new List<SelectListItem>();
            AvailableHasStopoverCost = new List<SelectListItem>();
            AvailableHasFinancialLiabilityInsurance = new List<SelectListItem>();
            AvailableBiddingStatuses = new List<SelectListItem>();
            AvailableHasAccommodationCost = new List<SelectListItem>();
            AvailableHasGuaranteeRequest = new List<SelectListItem>();

            // These four filters are non-nullable ints and cannot hold null. Without these
            // assignments they would start at 0, so -1 keeps their starting value apart from 0.
            SearchHasStopoverCost = -1;
            SearchHasFinancialLiabilityInsurance = -1;
            SearchHasAccommodationCost = -1;
            SearchHasGuaranteeRequest = -1;
        }

        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.BiddingUser")]
        public int? SearchBiddingUserId { get; set; }

        /// <summary>
        /// The date range uses two separate nullable bounds, and only the From bound carries the
        /// display label. Both bounds pick the DateNullable template through UIHint.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.BiddingDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchBiddingDateFrom { get; set; }
        [UIHint("DateNullable")]
        public DateTime? SearchBiddingDateTo { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.TransportRequestBiddingType")]
        public int? SearchBiddingTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.HasStopoverCost")]
        public int SearchHasStopoverCost { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.HasFinancialLiabilityInsurance")]
        public int SearchHasFinancialLiabilityInsurance { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.TransportRequestBiddingStatus")]
        public int? SearchBiddingStatusId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.HasAccommodationCost")]
        public int SearchHasAccommodationCost { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Biddings.Fields.HasGuaranteeRequest")]
        public int SearchHasGuaranteeRequest { get; set; }

        /// <summary>
        /// Option lists for the filter dropdowns. The constructor only creates them empty, and this
        /// class never fills them.
        /// </summary>
        public IList<SelectListItem> AvailableCompanyUsers { get; set; }
        public IList<SelectListItem> AvailableBiddingTypes { get; set; }
        public IList<SelectListItem> AvailableHasStopoverCost { get; set; }
        public IList<SelectListItem> AvailableHasFinancialLiabilityInsurance { get; set; }
        public IList<SelectListItem> AvailableBiddingStatuses { get; set; }
        public IList<SelectListItem> AvailableHasAccommodationCost { get; set; }
        public IList<SelectListItem> AvailableHasGuaranteeRequest { get; set; }
    }
}
