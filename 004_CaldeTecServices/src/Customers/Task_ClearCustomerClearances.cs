/*
 * Scheduled task that deletes every customer clearance record, including ones already flagged
 * deleted, but only when it runs after midnight and before 01:30 local time. At other times it
 * only writes its start and end log lines.
 */
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Tasks;
using System;

namespace CaldeTec.Services.Customers
{
    public class Task_ClearCustomerClearances : ITask
    {
        private readonly ICustomerClearanceService _customerClearanceService;
        private readonly ILogger _logger;

        public Task_ClearCustomerClearances(ICustomerClearanceService customerClearanceService, ILogger logger)
        {
            _customerClearanceService = customerClearanceService;
            _logger = logger;
        }

        public void Execute()
        {
            _logger.Information("Clear Customer Clearances --> task started.");
            _logger.Information("Clear Customer Clearances başladı.");

            // The time window is exclusive at both ends. For example, a run at 00:45 deletes the
            // records, while a run at exactly 00:00:00, or at 01:30:00 or later, does nothing.
            var dateLine = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 01, 30, 00);
            if (((DateTime.Now > new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 00, 00, 00)) && (DateTime.Now < dateLine)))
            {
                _logger.Information("Clear Customer Clearances işlem yaptı : " + DateTime.Now.ToString());

                // showDeleted: true also loads rows that are already soft-deleted. Each row is
                // passed to the delete call with true, and a null or empty list skips deletion.
                var customerClearancesList = _customerClearanceService.GetCustomerClearances(showDeleted: true);

                if (customerClearancesList != null && customerClearancesList.Count > 0)
                {
                    foreach (var cc in customerClearancesList)
                    {
                        _customerClearanceService.DeleteCustomerClearance(cc, true);
                    }
                }
            }

            _logger.Information("Clear Customer Clearances bitti.");
        }
    }
}
