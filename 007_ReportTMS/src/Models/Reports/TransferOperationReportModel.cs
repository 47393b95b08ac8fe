/*
 * Four lists share the TransferOperationListModel shape: the detail rows and the rows grouped by
 * customer, by warehouse and by region.
 */
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class TransferOperationReportModel
    {
        public TransferOperationFilterModel Filters { get; set; }
        public List<TransferOperationListModel> Records { get; set; }
        public List<TransferOperationListModel> TransferOperationByCustomer { get; set; }
        public List<TransferOperationListModel> TransferOperationByWarehouse { get; set; }
        public List<TransferOperationListModel> TransferOperationByRegion { get; set; }
    }
}
