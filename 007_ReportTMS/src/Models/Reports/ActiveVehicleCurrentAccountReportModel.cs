/*
 * Bundles the filter state, the row list and two summary arrays for the active vehicle current
 * account report.
 */
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class ActiveVehicleCurrentAccountReportModel
    {
        public ActiveVehicleCurrentAccountFilterModel Filters { get; set; }
        public List<ActiveVehicleCurrentAccountListModel> Records { get; set; }
        public CurrentAccountDetailsModel[] CountsByRegion { get; set; }
        public CurrentAccountDetailsModel[] CountsByWarehouse { get; set; }
    }
    /// <summary>
    /// Used by both CountsByRegion and CountsByWarehouse, so every entry carries region, warehouse
    /// and account fields next to its TotalCount.
    /// </summary>
    public class CurrentAccountDetailsModel
    {
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string CurrentAccount { get; set; }
        public int TotalCount { get; set; }
    }
}
