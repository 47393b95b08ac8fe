/*
 * Holds one row of the customer report for one customer company: the company id and name, request
 * and order counts, incoming and outgoing price totals with their formatted strings, and the date
 * range as values and as text. The class is partial, so other files can add members to the same
 * type.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;


namespace CaldeTec.Web.Models.Reports
{
    public partial class CustomerReportModel : BaseAppModel
    {
        #region Properties

        public int CustomerCompanyId { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Fields.CustomerCompanyName")]
        public string CustomerCompanyName { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Fields.TransportRequestCount")]
        public int TransportRequestCount { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Fields.TransportOrderCount")]
        public int TransportOrderCount { get; set; }

        /// <summary>
        /// TotalPriceIn is labelled with the TotalPrice key, while TotalPriceOut has a
        /// TotalPriceOut key of its own.
        /// </summary>
        [AppResourceDisplayName("Web.Reports.Customers.Fields.TotalPrice")]
        public decimal TotalPriceIn { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Fields.TotalPrice")]
        public string FormattedTotalPriceIn { get; set; }

		[AppResourceDisplayName("Web.Reports.Customers.Fields.TotalPriceOut")]
		public decimal TotalPriceOut { get; set; }

		[AppResourceDisplayName("Web.Reports.Customers.Fields.TotalPriceOut")]
		public string FormattedTotalPriceOut { get; set; }

		public DateTime? DateFrom { get; set; }
        public string DateFromFormatted { get; set; }
        public DateTime? DateTo { get; set; }
        public string DateToFormatted { get; set; }

        #endregion
    }
}
