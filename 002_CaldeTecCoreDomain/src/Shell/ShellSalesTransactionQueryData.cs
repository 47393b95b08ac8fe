using System;

namespace CaldeTec.Core.Domain.Shell
{
    /// <summary>
    /// Query of the customer-sales service: the customer's credentials, the date range and optionally a plate.
    /// </summary>
    public class ShellSalesTransactionQueryData
    {
        public string CustomerCode { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public string BranchCode { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string PlateCode { get; set; }
    }
}
