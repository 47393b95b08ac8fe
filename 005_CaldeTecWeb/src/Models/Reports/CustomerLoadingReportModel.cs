/*
 * Holds one result row of the customer loading report: the order count and totals for tonnage,
 * billing tonnage, kilometre difference, their prices and an overall price, with the filter values
 * (country, city, destinations, company, dates) carried alongside. Each decimal total sits beside
 * a string that holds its display text, and both share one resource key so they show the same
 * label. All filter ids and dates are nullable.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;


namespace CaldeTec.Web.Models.Reports
{
    public partial class CustomerLoadingReportModel : BaseAppModel
    {
        #region Properties

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TransportOrdersCount")]
        public int TransportOrdersCount { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalTonnage")]
        public decimal TotalTonnage { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalTonnage")]
        public string FormattedTotalTonnage { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalBillingTonnage")]
        public decimal TotalBillingTonnage { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalBillingTonnage")]
        public string FormattedTotalBillingTonnage { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalKmDifference")]
        public decimal TotalKmDifference { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalKmDifference")]
        public string FormattedTotalKmDifference { get; set; }

        /// <summary>
        /// Reuses the TotalBillingTonnage key but has no decimal counterpart of its own; it sits
        /// beside FormattedTotalBillingTonnage under the same label.
        /// </summary>
        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalBillingTonnage")]
        public string FormattedBillingTonnage { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalKmDifferencePrice")]
        public decimal TotalKmDifferencePrice { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalKmDifferencePrice")]
        public string FormattedTotalKmDifferencePrice { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalBillingTonagePrice")]
        public decimal TotalBillingTonagePrice { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalBillingTonagePrice")]
        public string FormattedTotalBillingTonagePrice { get; set; }

        /// <summary>
        /// TotalPrice is a value of its own; nothing in the model adds the two price totals into
        /// it.
        /// </summary>
        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalPrice")]
        public decimal TotalPrice { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Loading.Fields.TotalPrice")]
        public string FormattedTotalPrice { get; set; }

        /// <summary>
        /// The filter ids are nullable, so an unset filter is null rather than zero.
        /// </summary>
        public int? CountryId { get; set; }

        public int? CityId { get; set; }
        
        public int? LoadingDestinationId { get; set; }
        public int? UnloadingDestinationId { get; set; }

        public int? CompanyId { get; set; }
        
        public DateTime? DateFrom { get; set; }
        /// <summary>
        /// The date strings are set separately from DateFrom and DateTo; nothing here keeps them in
        /// step.
        /// </summary>
        public string DateFromFormatted { get; set; }
        public DateTime? DateTo { get; set; }
        public string DateToFormatted { get; set; }

        #endregion
    }
}
