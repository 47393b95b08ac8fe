/*
 * Holds settlement filters, the full Records list, a separate PagingRecords array, and settlement
 * amounts keyed by warehouse and by customer. Keys are unique, so each name has a single amount.
 */
using System.Collections.Generic;

namespace ReportTMS.Models.Reports
{
    public class SettlementReportModel
    {
        public SettlementFilterModel  Filters { get; set; }
        public List<SettlementListModel> Records { get; set; }
        public SettlementListModel[] PagingRecords { get; set; }
        public Dictionary<string,decimal> AmountsByWarehouse { get; set; }
        public Dictionary<string,decimal> AmountsByCustomer { get; set; }
      

    }
}
