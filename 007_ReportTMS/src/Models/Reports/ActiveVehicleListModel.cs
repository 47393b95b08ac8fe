/*
 * One row of the active vehicle report: a vehicle count for one region, warehouse, category and
 * type.
 */
namespace ReportTMS.Models.Reports
{
    public class ActiveVehicleListModel
    {
        public string Region { get; set; }
        public string Warehouse { get; set; }
        public string VehicleCategory { get; set; }
        public string VehicleType { get; set; }
        public int Count { get; set; }
    }
}
