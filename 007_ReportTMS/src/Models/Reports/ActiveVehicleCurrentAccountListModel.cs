/*
 * One row of the active vehicle current account report: a count for one region, warehouse and
 * current account, plus a separate RecordCount.
 */
namespace ReportTMS.Models.Reports
{
    public class ActiveVehicleCurrentAccountListModel
    {
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string VehicleCurrentAccount { get; set; }
        public int Count { get; set; }
        public int RecordCount { get; set; }
    }
}
