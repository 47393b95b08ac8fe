/*
 * Carries the search form state and dropdown options for a transport request list page. Optional
 * filters cover request number, request type, vehicle and box type, country, city and town, plus
 * several From/To ranges. The constructor makes every option list and the per-status count
 * dictionary empty but non-null, so they can be filled and enumerated without null checks.
 */
using FluentValidation.Attributes;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportRequests;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportRequests
{
    [Validator(typeof(TransportRequestListValidator))]
    public class TransportRequestListModel : BaseAppModel
    {
        /// <summary>
        /// Each collection starts empty, so views can iterate it even when the controller fills
        /// none. CountListByStatus has no keys until some are added, so reading a missing status
        /// through the indexer throws KeyNotFoundException.
        /// </summary>
        public TransportRequestListModel()
        {
            AvailableTransportVehicleTypes = new List<SelectListItem>();
            AvailableTransportVehicleBoxTypes = new List<SelectListItem>();
            AvailableTransportRequestTypes = new List<SelectListItem>();
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableTowns = new List<SelectListItem>();
            CountListByStatus = new Dictionary<TransportRequestStatus, int>();
        }


        #region Search params
        /// <summary>
        /// Range filters come in From/To pairs where only the From property carries the display
        /// name, so one label serves both inputs. Every bound is nullable, so either side may be
        /// left empty.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequest.Fields.PlannedLoadingDateTime")]
        [UIHint("DateTimeHour")]
        public DateTime? SearchPlannedLoadingDateTimeFrom { get; set; }

        [UIHint("DateTimeHour")]
        public DateTime? SearchPlannedLoadingDateTimeTo { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestNumber")]
        public string SearchTransportRequestNumber { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestType")]
        public int? SearchTransportRequestTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TotalTransportVolume")]
        public decimal? SearchTotalTransportVolumeFrom { get; set; }
        public decimal? SearchTotalTransportVolumeTo { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TotalTransportWeight")]
        public decimal? SearchTotalTransportWeightFrom { get; set; }
        public decimal? SearchTotalTransportWeightTo { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportVehicleType")]
        public int? SearchTransportVehicleTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportVehicleBoxType")]
        public int? SearchTransportVehicleBoxTypeId { get; set; }

        /// <summary>
        /// The create and expire date ranges use the DateNullable template, while the loading range
        /// above uses DateTimeHour, so the two kinds of range render through different view
        /// templates.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestCreateDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchTransportRequestCreateDateFrom { get; set; }

        [UIHint("DateNullable")]
        public DateTime? SearchTransportRequestCreateDateTo { get; set; }

        [AppResourceDisplayName("Web.TransportRequest.Fields.TransportRequestExpireDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchTransportRequestExpireDateFrom { get; set; }

        [UIHint("DateNullable")]
        public DateTime? SearchTransportRequestExpireDateTo { get; set; }

        /// <summary>
        /// The country, city and town ids each have a matching options list below:
        /// AvailableCountries, AvailableCities and AvailableTowns.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequest.Fields.CountryId")]
        public int? SearchCountryId { get; set; }
        [AppResourceDisplayName("Web.TransportRequest.Fields.CityId")]
        public int? SearchCityId { get; set; }
        [AppResourceDisplayName("Web.TransportRequest.Fields.TownId")]
        public int? SearchTownId { get; set; }

        /// <summary>
        /// This is a plain bool, so the filter stays false unless the form posts true.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequest.Fields.SearchShowInvitedTransportRequestsOnly")]
        public bool SearchShowInvitedTransportRequestsOnly { get; set; }
        #endregion

        public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
        public IList<SelectListItem> AvailableTransportVehicleBoxTypes { get; set; }
        public IList<SelectListItem> AvailableTransportRequestTypes { get; set; }

        public IList<SelectListItem> AvailableCountries { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }
        public IList<SelectListItem> AvailableTowns { get; set; }
        /// <summary>
        /// Maps each TransportRequestStatus to an int count. Only statuses that have been added
        /// have entries.
        /// </summary>
        public IDictionary<TransportRequestStatus, int> CountListByStatus { get; set; }

        #region Search params

        /// <summary>
        /// The status filter sits in a second region with the same name, apart from the other
        /// filters, and it is an int id rather than a TransportRequestStatus value.
        /// </summary>
        public int? SearchTransportRequestStatusId { get; set; }
        #endregion
    }
}
