/*
 * Groups the non-working report's filters and rows with counts per reason and per-warehouse and
 * per-region summaries.
 */
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class NonWorkingReportModel
    {
        public NonWorkingFilterModel Filters { get; set; }

        public List<NonWorkingListModel> Records { get; set; }
        /// <summary>
        /// Dictionary keys are unique, so each reason has exactly one count.
        /// </summary>
        public Dictionary<string,int> CountsByReason { get; set; }
        public CountDetailsModel[] CountsByWarehouse { get; set; }
        public CountDetailsModel[] CountsByRegion { get; set; }
    }
    /// <summary>
    /// Name holds either the warehouse or the region, depending on which array the entry belongs
    /// to.
    /// </summary>
    public class CountDetailsModel
    {
        public string Name{ get; set; }
        public string Reason { get; set; }
        public int Count { get; set; }
    }
}
