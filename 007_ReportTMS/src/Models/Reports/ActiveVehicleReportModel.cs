/*
 * Groups the active vehicle report's filters, rows and two summary arrays, where each summary
 * entry pairs one region or warehouse with a vehicle category and a total.
 */
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class ActiveVehicleReportModel
    {
        public ActiveVehicleFilterModel Filters { get; set; }
        public List<ActiveVehicleListModel> Records { get; set; }
        /// <summary>
        /// The summaries are arrays, while Records is a List.
        /// </summary>
        public ActiveVehicleRegionDetailsModel[] CountsByRegion { get; set; }
        public ActiveVehicleWarehouseDetailsModel[] CountsByWarehouse { get; set; }
    }

    public class ActiveVehicleRegionDetailsModel
    {
        public string Region { get; set; }
        public string VehicleCategory { get; set; }
        public int TotalCount { get; set; }
    }

    public class ActiveVehicleWarehouseDetailsModel
    {
        public string Warehouse { get; set; }
        public string VehicleCategory { get; set; }
        public int TotalCount { get; set; }
    }
}
