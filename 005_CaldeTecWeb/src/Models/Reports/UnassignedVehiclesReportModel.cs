/*
 * Represents one row of the unassigned vehicles report. A row holds the company, the transport
 * order and request with their numbers and dates, the first loading and last unloading
 * destinations, the planned loading time and a duration. It has no constructor, no collections and
 * no computed values.
 */
using CaldeTec.Web.Framework.Mvc;
using System;
using CaldeTec.Web.Framework;

namespace CaldeTec.Web.Models.Reports
{
    public class UnassignedVehiclesReportModel : BaseAppModel
    {

        /// <summary>
        /// CompanyId carries no display key; CompanyName does.
        /// </summary>
        public int CompanyId { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.Reports.UnassignedVehicles.TransportOrderNumber")]
        public string TransportOrderNumber { get; set; }

        [AppResourceDisplayName("Web.Reports.UnassignedVehicles.TransportRequestNumber")]
        public string TransportRequestNumber { get; set; }

        [AppResourceDisplayName("Web.Reports.UnassignedVehicles.TransportOrderId")]
        public int TransportOrderId { get; set; }

        [AppResourceDisplayName("Web.Reports.UnassignedVehicles.TransportRequestId")]
        public int TransportRequestId { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.FirstLoadingDestination")]
        public string FirstLoadingDestination { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.LastUnloadingDestination")]
        public string LastUnloadingDestination { get; set; }

        [AppResourceDisplayName("Web.Reports.UnassignedVehicles.TransportOrderDate")]
        public DateTime TransportOrderDate { get; set; }

        [AppResourceDisplayName("Web.Reports.UnassignedVehicles.TransportRequestCreateDate")]
        public DateTime TransportRequestCreateDate { get; set; }

        /// <summary>
        /// The planned loading time is nullable, so a row can have none.
        /// </summary>
        [AppResourceDisplayName("Web.Reports.UnassignedVehicles.PlannedLoadingDateTime")]
        public DateTime? PlannedLoadingDateTime { get; set; }

        [AppResourceDisplayName("Web.Reports.UnassignedVehicles.Duration")]
        public decimal Duration { get; set; }

        /// <summary>
        /// DurationFormatted is assigned rather than computed from Duration as
        /// PromotionAmountFormatted is, so whatever fills the row must keep the two values
        /// consistent.
        /// </summary>
        public string DurationFormatted { get; set; }


        public bool IsRemaining { get; set; }
    }
}
