/*
 * Pairs the clearance result filters with the list of result rows.
 */
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class ClearanceResultReportModel
    {
        public ClearanceResultFilterModel Filters { get; set; }
        public List<ClearanceResultListModel> Records { get; set; }
    }
}
