using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// The advance payments page; on the page Records only sizes the client pager.
    /// </summary>
    public class TransportVehicleAdvancePaymentReportModel
    {
        public TransportVehicleAdvancePaymentFilterModel Filters { get; set; }
        public TransportVehicleAdvancePaymentListModel[] Records { get; set; }
    }
}
