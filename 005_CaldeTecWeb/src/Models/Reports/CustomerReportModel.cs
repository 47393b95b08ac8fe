/*
 * Defines two report row models: totals for one customer company, and totals with an average for a
 * loading and unloading destination pair. Each money amount appears twice under one display
 * resource key, once as a decimal and once as a preformatted string. Each date bound appears as a
 * nullable date and as a formatted string. Nothing in either class derives one form from the
 * other, so whoever fills a row must set both.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Reports
{
    public class CustomerCompanyReportModel : BaseAppModel
    {
        [AppResourceDisplayName("Web.Reports.Customers.Company.Fields.TransportOrdersCount")]
        public int TransportOrdersCount { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Company.Fields.TransportRequestsCount")]
        public int TransportRequestsCount { get; set; }
        
        [AppResourceDisplayName("Web.Reports.Customers.Company.Fields.TotalPricePaid")]
        public decimal TotalPricePaid { get; set; }

        /// <summary>
        /// Shares TotalPricePaid's resource key, so both columns get the same label; the text is
        /// not computed from the decimal here.
        /// </summary>
        [AppResourceDisplayName("Web.Reports.Customers.Company.Fields.TotalPricePaid")]
        public string FormattedTotalPricePaid { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Company.Fields.TotalPriceReceived")]
        public decimal TotalPriceReceived { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Company.Fields.TotalPriceReceived")]
        public string FormattedTotalPriceReceived { get; set; }

        /// <summary>
        /// Nullable, so a row with no lower date bound leaves it null; DateFromFormatted must be
        /// filled separately to match.
        /// </summary>
        public DateTime? DateFrom { get; set; }

        public string DateFromFormatted { get; set; }


        public DateTime? DateTo { get; set; }

        public string DateToFormatted { get; set; }
    }

    public class CustomerDestinationAverageReportModel : BaseAppModel
    {
        /// <summary>
        /// Unlike the count and amount fields, it has no display-name attribute.
        /// </summary>
        public string TimeLine { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Destinations.Average.Fields.TransportOrdersCount")]
        public int TransportOrdersCount { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Destinations.Average.Fields.TotalPrice")]
        public decimal TotalPrice { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Destinations.Average.Fields.TotalPrice")]
        public string FormattedTotalPrice { get; set; }

        /// <summary>
        /// The average is stored, not computed from TotalPrice and TransportOrdersCount in this
        /// class, so the caller keeps the three consistent.
        /// </summary>
        [AppResourceDisplayName("Web.Reports.Customers.Destinations.Average.Fields.Average")]
        public decimal Average { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Destinations.Average.Fields.Average")]
        public string FormattedAverage { get; set; }

        public int LoadingId { get; set; }

        public int UnloadingId { get; set; }

        public DateTime? DateFrom { get; set; }

        public string DateFromFormatted { get; set; }


        public DateTime? DateTo { get; set; }

        public string DateToFormatted { get; set; }
    }
}
