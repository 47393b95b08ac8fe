/*
 * Holds one row of the orders report for a company: its name and four counts, covering total,
 * assigned and unassigned transport orders and unfinished requests, each labelled through a
 * resource key.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Reports
{
    public partial class OrdersReportModel : BaseAppModel
    {
        /// <summary>
        /// Unlabelled id that ties the row to its company.
        /// </summary>
        public int CompanyId { get; set; }

        [AppResourceDisplayName("Web.Reports.Common.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.Reports.Orders.TransportOrdersCount")]
        public int TransportOrdersCount { get; set; }

        [AppResourceDisplayName("Web.Reports.Orders.TransportOrdersAssignedCount")]
        public int TransportOrdersAssignedCount { get; set; }

        [AppResourceDisplayName("Web.Reports.Orders.TransportOrdersUnassignedCount")]
        public int TransportOrdersUnassignedCount { get; set; }

        [AppResourceDisplayName("Web.Reports.Orders.UnfinishedRequestsCount")]
        public int UnfinishedRequestsCount { get; set; }
    }
}
