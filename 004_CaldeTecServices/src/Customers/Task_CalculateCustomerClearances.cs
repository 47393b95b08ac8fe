/*
 * Scheduled task that starts at most one customer clearance calculation per call, using
 * ClearanceStatus as the state. A row at 0 is picked up, 1 is saved while it runs, 2 marks success
 * and -1 marks failure. Only rows that are neither deleted nor flagged ClearanceRunInSqlServer
 * take part.
 */
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Tasks;
using System.Linq;

namespace CaldeTec.Services.Customers
{
    public class Task_CalculateCustomerClearances : ITask
    {
        private readonly ICustomerClearanceService _customerClearanceService;
        private readonly ILogger _logger;

        public Task_CalculateCustomerClearances(ICustomerClearanceService customerClearanceService, ILogger logger)
        {
            _customerClearanceService = customerClearanceService;
            _logger = logger;
        }

        public void Execute()
        {
            _logger.Information("Calculate customer clearances --> task started.");

            var customerClearances = _customerClearanceService.GetCustomerClearances();
            // If any eligible clearance already has status 1, the task does nothing, so no new
            // calculation starts while one is marked running. Otherwise the first eligible row
            // with status 0 is taken.
            if (!customerClearances.Any(x => x.ClearanceStatus == 1 && !x.IsDeleted && !x.ClearanceRunInSqlServer))
            {
                var toBeCalculated = customerClearances.FirstOrDefault(x => x.ClearanceStatus == 0 && !x.IsDeleted && !x.ClearanceRunInSqlServer);
                if (toBeCalculated != null)
                {
                    // Status 1 is saved before the calculation starts, so later runs see it and
                    // skip.
                    toBeCalculated.ClearanceStatus = 1;
                    _customerClearanceService.UpdateCustomerClearance(toBeCalculated);

                    try
                    {
                        // Any message other than "OK" is logged and sets the row to -1. An
                        // exception also sets -1, without logging. Rows at -1 or 2 are never
                        // picked up here again.
                        var message = _customerClearanceService.CalculateClearance(toBeCalculated.Id);
                        if (message != "OK")
                        {
                            _logger.Information(string.Format("Customer Clearance: {0} - Message: {1}", toBeCalculated.Id, message));

                            toBeCalculated.ClearanceStatus = -1;
                            _customerClearanceService.UpdateCustomerClearance(toBeCalculated);
                        }

                        if (message == "OK")
                        {
                            toBeCalculated.ClearanceStatus = 2;
                            _customerClearanceService.UpdateCustomerClearance(toBeCalculated);
                        }
                    }
                    catch
                    {
                        toBeCalculated.ClearanceStatus = -1;
                        _customerClearanceService.UpdateCustomerClearance(toBeCalculated);
                    }
                }
            }
        }
    }
}
