/*
 * Describes an orders report detail: the outer class holds the company, a column id and name, and
 * an optional search date range, while the nested OrdersReportDetailItemModel holds one listed
 * item with its number, URL, companies, destinations, plate number, dates and durations. The outer
 * class holds no collection of items; the nested type is reached as
 * OrdersReportDetailModel.OrdersReportDetailItemModel.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;


namespace CaldeTec.Web.Models.Reports
{
    public partial class OrdersReportDetailModel : BaseAppModel
    {
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public int ColId { get; set; }
        public string ColName { get; set; }
        public DateTime? SearchDateFrom { get; set; }
        public DateTime? SearchDateTo { get; set; }
        public partial class OrdersReportDetailItemModel : BaseAppModel
        {
            #region Properties
            public int? ItemId { get; set; }

            public string ItemNumber { get; set; }

            public string ItemUrl { get; set; }

            /// <summary>
            /// The label keys here are borrowed from the UnassignedVehicles, AssignedVehicles,
            /// Common and OrdersReportDetail resource groups.
            /// </summary>
            [AppResourceDisplayName("Web.Reports.UnassignedVehicles.CompanyName")]
            public string CompanyName { get; set; }

            [AppResourceDisplayName("Web.Reports.AssignedVehicles.CarrierCompany")]
            public string CarrierCompanyName { get; set; }

            [AppResourceDisplayName("Web.Reports.Common.FirstLoadingDestination")]
            public string FirstLoadingDestination { get; set; }

            [AppResourceDisplayName("Web.Reports.Common.LastUnloadingDestination")]
            public string LastUnloadingDestination { get; set; }

            [AppResourceDisplayName("Web.Reports.AssignedVehicles.VehiclePlateNumber")]
            public string VehiclePlateNumber { get; set; }

            [AppResourceDisplayName("Web.Reports.OrdersReportDetail.ItemDate")]
            public DateTime ItemDate { get; set; }

            [AppResourceDisplayName("Web.Reports.UnassignedVehicles.PlannedLoadingDateTime")]
            public DateTime? PlannedLoadingDateTime { get; set; }

            [AppResourceDisplayName("Web.Reports.UnassignedVehicles.Duration")]
            public decimal Duration { get; set; }

            /// <summary>
            /// DurationFormatted and IsRemaining are set alongside Duration; the model does not
            /// compute them. AssignDuration below is a separate decimal with its own label.
            /// </summary>
            public string DurationFormatted { get; set; }
            public bool IsRemaining { get; set; }

            [AppResourceDisplayName("Web.Reports.AssignedVehicles.AssignDuration")]
            public decimal AssignDuration { get; set; }

            #endregion
        }
    }
}
