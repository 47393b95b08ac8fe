/*
 * Holds one result row of the customer destination report: the order count and total tonnage for a
 * loading and unloading pair over an optional date range, each value paired with a preformatted
 * string. The nested type is reached as
 * CustomerDestinationReportModel.CustomerDestinationReportDetailModel and stands on its own, with
 * no link to the outer row's fields.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;


namespace CaldeTec.Web.Models.Reports
{
    public partial class CustomerDestinationReportModel : BaseAppModel
    {
        #region Properties

        [AppResourceDisplayName("Web.Reports.Customers.Destinations.Fields.TransportOrdersCount")]
        public int TransportOrdersCount { get; set; }

        [AppResourceDisplayName("Web.Reports.Customers.Destinations.Fields.TotalTonnage")]
        public decimal TotalTonnage { get; set; }

        /// <summary>
        /// Uses the same resource key as TotalTonnage, so the raw and formatted values get the same
        /// label.
        /// </summary>
        [AppResourceDisplayName("Web.Reports.Customers.Destinations.Fields.TotalTonnage")]
        public string FormattedTotalTonnage { get; set; }

        public int LoadingId { get; set; }
        
        public int UnloadingId { get; set; }
        
        public DateTime? DateFrom { get; set; }
        public string DateFromFormatted { get; set; }
        public DateTime? DateTo { get; set; }
        public string DateToFormatted { get; set; }

        #endregion

        public partial class CustomerDestinationReportDetailModel : BaseAppModel
        {
            #region Properties

            /// <summary>
            /// Each detail row pairs a material group name with its own tonnage, as a decimal and
            /// as text.
            /// </summary>
            [AppResourceDisplayName("Web.Reports.Customers.Destinations.Fields.MaterialGroupName")]
            public string MaterialGroupName { get; set; }

            [AppResourceDisplayName("Web.Reports.Customers.Destinations.Fields.TotalTonnage")]
            public decimal TotalTonnage { get; set; }

            [AppResourceDisplayName("Web.Reports.Customers.Destinations.Fields.TotalTonnage")]
            public string FormattedTotalTonnage { get; set; }

            #endregion
        }
    }
}
