/*
 * One transfer operation row for a warehouse, customer and region, with entered, leaved and total
 * counts and two decimal amounts.
 */
namespace ReportTMS.Models.Reports
{
    public class TransferOperationListModel
    {
        public string Warehouse { get; set; }
        public string CustomerName { get; set; }
        public string Region { get; set; }
        public int TotalEntered { get; set; }
        public int TotalLeaved { get; set; }
        public int Total { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// This value is read as given and is not computed in this class.
        /// </summary>
        public decimal AmountforLeavedDivEntered { get; set; }
    }
}
