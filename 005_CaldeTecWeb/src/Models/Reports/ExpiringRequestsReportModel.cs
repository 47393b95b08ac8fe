/*
 * Holds one row of the expiring requests report: the company, the request id and number, its first
 * loading and last unloading destinations, the request date and optional expire date, the bidding
 * count, and a duration kept as a decimal, a formatted string and an IsRemaining flag.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;


namespace CaldeTec.Web.Models.Reports
{
    public partial class ExpiringRequestsReportModel : BaseAppModel
    {
        #region Properties
        public int CompanyId { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.Reports.ExpiringRequests.TransportRequestId")]
        public int TransportRequestId { get; set; }

        [AppResourceDisplayName("Web.Reports.ExpiringRequests.TransportRequestNumber")]
        public string TransportRequestNumber { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.FirstLoadingDestination")]
        public string FirstLoadingDestination { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.LastUnloadingDestination")]
        public string LastUnloadingDestination { get; set; }

        [AppResourceDisplayName("Web.Reports.ExpiringRequests.TransportRequestDate")]
        public DateTime TransportRequestDate { get; set; }

        /// <summary>
        /// Nullable, so a row can exist without an expire date.
        /// </summary>
        [AppResourceDisplayName("Web.Reports.ExpiringRequests.TransportRequestExpireDate")]
        public DateTime? TransportRequestExpireDate { get; set; }

        [AppResourceDisplayName("Web.Reports.ExpiringRequests.BiddingCount")]
        public int BiddingCount { get; set; }

        [AppResourceDisplayName("Web.Reports.ExpiringRequests.Duration")]
        public decimal Duration { get; set; }

        public string DurationFormatted { get; set; }
        /// <summary>
        /// Set by whoever fills the row; the model does not derive it from Duration or from the
        /// dates.
        /// </summary>
        public bool IsRemaining { get; set; }
        #endregion
    }
}
