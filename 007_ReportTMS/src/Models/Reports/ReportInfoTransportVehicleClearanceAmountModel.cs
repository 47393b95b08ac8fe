/*
 * A count paired with a total clearance amount.
 */
namespace ReportTMS.Models.Reports
{
    public class ReportInfoTransportVehicleClearanceAmountModel
    {
        public int Count { get; set; }
        public decimal TotalClearanceAmount { get; set; }
    }
}
