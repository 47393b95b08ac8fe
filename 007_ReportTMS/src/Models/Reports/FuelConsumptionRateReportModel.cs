/*
 * Holds the fuel consumption filters and rows, with Records as an array instead of the List used
 * by the other report models here.
 */
namespace ReportTMS.Models.Reports
{
    public class FuelConsumptionRateReportModel
    {
        public FuelConsumptionRateFilterModel Filters { get; set; }
        public FuelConsumptionRateListModel[] Records { get; set; }
    }
}
