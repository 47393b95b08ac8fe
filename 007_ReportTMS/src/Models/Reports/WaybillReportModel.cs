using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// The waybill page; on the page Records only sizes the client pager.
    /// </summary>
    public class WaybillReportModel
    {
        public WaybillFilterModel Filters { get; set; }
        public WaybillListModel[] Records { get; set; }
    }
}
