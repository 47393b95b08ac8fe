/*
 * Pairs the non-working fuel purchase filters with the list of purchase rows.
 */
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class NonWorkingFuelPurchaseReportModel
    {
        public NonWorkingFuelPurchaseFilterModel Filters { get; set; }
        public List<NonWorkingFuelPurchaseListModel> Records { get; set; }
    }
}
