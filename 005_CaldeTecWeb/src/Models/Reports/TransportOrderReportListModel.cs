/*
 * Carries the transport order report search form and a material row type.
 * TransportOrderReportListModel holds an optional order date range, optional ids for logistic
 * company, transport, loading and unloading destinations, vehicle and status, a destination-search
 * flag, four period flags and six drop-down lists. TransportOrderReportMaterialModel is a separate
 * flat row with an id, name, loading type, volume text and integer weight. Unlike the other report
 * list models here, no Validator attribute is attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Reports
{
    public partial class TransportOrderReportListModel : BaseAppModel
    {
        /// <summary>
        /// Creates five of the six lists empty; AvailableTransportDestinations stays null until a
        /// caller assigns it.
        /// </summary>
        public TransportOrderReportListModel()
        {
            AvailableLogisticCompanies = new List<SelectListItem>();
            AvailableLoadingDestinations = new List<SelectListItem>();
            AvailableUnloadingDestinations = new List<SelectListItem>();
            AvailablePlateNumbers = new List<SelectListItem>();
            AvailableTransportOrderStatuses = new List<SelectListItem>();

            // All four period flags start false, so a new model begins with no period selected.
            isSearchToday = false;
            isSearchWeek = false;
            isSearchMonth = false;
            isSearchYear = false;
        }

        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchOrderDateFrom { get; set; }

        [UIHint("DateNullable")]
        public DateTime? SearchOrderDateTo { get; set; }

        [AppResourceDisplayName("Web.Reports.DailyTransportOrderReport.List.Fields.SearchLogisticCompanyId")]
        public int? SearchLogisticCompanyId { get; set; }

        [AppResourceDisplayName("Web.Reports.DailyTransportOrderReport.List.Fields.SearchTransportDestinationId")]
        public int? SearchTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.Reports.DailyTransportOrderReport.List.Fields.SearchLoadingDestinationId")]
        public int? SearchLoadingDestinationId { get; set; }

        [AppResourceDisplayName("Web.Reports.DailyTransportOrderReport.List.Fields.SearchUnloadingDestinationId")]
        public int? SearchUnloadingDestinationId { get; set; }

        [AppResourceDisplayName("Web.Reports.DailyTransportOrderReport.List.Fields.SearchVehicleId")]
        public int? SearchVehicleId { get; set; }

        [AppResourceDisplayName("Web.Reports.DailyTransportOrderReport.List.Fields.SearchTransportStatusId")]
        public int? SearchTransportStatusId { get; set; }

        public bool IsSearchLoadingUnloadingDestination { get; set; }
        /// <summary>
        /// The four period flags are independent; nothing here stops more than one being true at
        /// once.
        /// </summary>
        public bool isSearchToday { get; set; }
        public bool isSearchWeek { get; set; }
        public bool isSearchMonth { get; set; }
        public bool isSearchYear { get; set; }

        public IList<SelectListItem> AvailableTransportOrderStatuses { get; set; }
        public IList<SelectListItem> AvailableLogisticCompanies { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableLoadingDestinations { get; set; }
        public IList<SelectListItem> AvailableUnloadingDestinations { get; set; }
        public IList<SelectListItem> AvailablePlateNumbers { get; set; }
    }

    public partial class TransportOrderReportMaterialModel : BaseAppModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string LoadingType { get; set; }
        /// <summary>
        /// Volume is text while Weight is a whole number, so a fractional weight cannot be held
        /// here.
        /// </summary>
        public string Volume { get; set; }
        public int Weight { get; set; }
    }

}
