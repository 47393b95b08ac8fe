using System;
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    /// <summary>
    /// The fleet entry and leave page.
    /// </summary>
    public class VehicleEntryLeaveReportModel
    {
        public VehicleEntryLeaveFilterModel Filters { get; set; }
        public List<VehicleEntryLeaveListModel> Records { get; set; }
    }
}
