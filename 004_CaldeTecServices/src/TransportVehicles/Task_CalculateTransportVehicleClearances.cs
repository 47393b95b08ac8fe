/*
 * Scheduled task that calculates at most one vehicle clearance batch per run. It loads every
 * clearance and stops at once if any has status 1. Otherwise it takes the first non-deleted
 * clearance with status 0, calls ReRun, then saves it with status 1, the calculation time and one
 * more try. Next it calculates each vehicle from GetVehicles in turn until one returns something
 * other than "OK". The finally block saves status 2 if all vehicles succeeded, or -1 after a
 * non-OK result or an exception, which is then rethrown. The mapping class below groups a vehicle,
 * destination, account and orders.
 */
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Directory;
using System;
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Localization;
using Quartz.Util;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Formulas;
using CaldeTec.Data;
using CaldeTec.Services.Tasks;
using System.Data.Common;
using System.Data;
using CaldeTec.Core.Domain.Formulas;

namespace CaldeTec.Services.TransportVehicles
{
    public class Task_CalculateTransportVehicleClearances : ITask
    {
        private readonly ITransportVehicleClearanceService _transportVehicleClearanceService;
        private readonly ITransportVehicleClearanceBalanceService _transportVehicleClearanceBalanceService;
        private readonly ITransportVehicleClearanceBalanceDetailService _transportVehicleClearanceBalanceDetailService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly ITransportOrderStatusService _transportOrderStatusService;
        private readonly ILogger _logger;
        private readonly ILocalizationService _localizationService;
        private readonly IFormulaService _formulaService;
        private readonly IDbContext _dbContext;
        private readonly IDataProvider _dataProvider;
        private readonly CurrencySettings _currencySettings;

        public Task_CalculateTransportVehicleClearances(
            ITransportVehicleClearanceService transportVehicleClearanceService,
            ITransportVehicleClearanceBalanceService transportVehicleClearanceBalanceService,
            ITransportVehicleClearanceBalanceDetailService transportVehicleClearanceBalanceDetailService,
            ITransportOrderService transportOrderService,
            ITransportOrderStatusService transportOrderStatusService,
            ILogger logger,
            ILocalizationService localizationService,
            IFormulaService formulaService,
            IDbContext dbContext,
            IDataProvider dataProvider,
            CurrencySettings currencySettings
        )
        {
            _transportVehicleClearanceService = transportVehicleClearanceService;
            _transportVehicleClearanceBalanceService = transportVehicleClearanceBalanceService;
            _transportVehicleClearanceBalanceDetailService = transportVehicleClearanceBalanceDetailService;
            _transportOrderService = transportOrderService;
            _transportOrderStatusService = transportOrderStatusService;
            _logger = logger;
            _localizationService = localizationService;
            _formulaService = formulaService;
            _dbContext = dbContext;
            _dataProvider = dataProvider;
            _currencySettings = currencySettings;
        }

        protected DbType GetParameterDbTypeByName(string parameterName)
        {
            switch (parameterName)
            {
                case "@transportVehicleId":
                case "@transportDestinationId":
                case "@bonusTypeId":
                case "@regionId":
                case "@totalKm":
                case "@materialProductGroupId":
                case "@cityId":
                case "@transportVehicleTypeId":
                case "@transportVehicleCategoryId":
                    return DbType.Int32;
                case "@dateFrom":
                case "@dateTo":
                    return DbType.DateTime;
                default:
                    return DbType.String;
            }
        }

        public void Execute()
        {
            _logger.Information("Calculate transport vehicle clearances --> task started.");

            var clearances = _transportVehicleClearanceService.GetAllTransportVehicleClearances();

            // A status-1 clearance anywhere in the list blocks every other batch from starting in
            // this run.
            if (!clearances.Any(x => x.ClearanceStatus == 1))
            {
                // Only status 0 qualifies, so a batch left at -1 or 2 is not picked up again here.
                // When several qualify, the first in the order returned by the service wins.
                var transportVehicleClearance = clearances.FirstOrDefault(x => x.ClearanceStatus == 0 && !x.IsDeleted);

                if (transportVehicleClearance != null)
                {
                    _transportVehicleClearanceService.ReRun(transportVehicleClearance.Id, null);

                    // Setting status 1 and saving before the vehicle loop acts as the lock seen by
                    // the check above; a run that throws mid-loop marks the batch -1.
                    transportVehicleClearance.ClearanceStatus = 1;
                    transportVehicleClearance.CalculationDate = DateTime.Now;
                    // Counts how many times this task has started the batch, whatever the outcome.
                    transportVehicleClearance.CalculationTries++;
                    _transportVehicleClearanceService.UpdateTransportVehicleClearance(transportVehicleClearance);

                    // Starts true, so a clearance whose GetVehicles yields nothing ends with
                    // status 2.
                    bool result = true;

                    try
                    {
                        foreach (var transportVehicleId in _transportVehicleClearanceService.GetVehicles(transportVehicleClearance.Id))
                        {
                            var resultString = _transportVehicleClearanceService.CalculateVehicleClearance(transportVehicleClearance.Id, transportVehicleId);

                            // The first non-OK message is logged with the clearance and vehicle
                            // ids. The break leaves all later vehicles uncalculated.
                            if (resultString != "OK")
                            {
                                _logger.Information($"Clearance: {transportVehicleClearance.Id} - Vehicle: {transportVehicleId} - Message: {resultString}");

                                result = false;
                                break;
                            }
                        }
                    }
                    catch
                    {
                        // Marks failure for the finally block. The bare throw then passes the
                        // original exception, with its stack trace, to the caller.
                        result = false;
                        throw;
                    }
                    finally
                    {
                        // Runs on every exit from the try block: normal completion, break or
                        // exception. This way the batch never stays at status 1 after this method.
                        transportVehicleClearance.ClearanceStatus = result == true ? 2 : -1;
                        transportVehicleClearance.UpdatedOn = DateTime.Now;
                        _transportVehicleClearanceService.UpdateTransportVehicleClearance(transportVehicleClearance);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plain holder tying a vehicle to a destination, a current account, a count and its orders.
    /// </summary>
    internal class TransportVehicleClearanceBalanceMapping
    {
        public TransportVehicleClearanceBalanceMapping()
        {
            // TransportOrders starts as an empty list, so callers can add orders without a null
            // check.
            this.TransportOrders = new List<Core.Domain.TransportOrders.TransportOrder>();
        }

        public int TransportVehicleId { get; set; }

        public Core.Domain.TransportVehicles.TransportVehicle TransportVehicle { get; set; }

        public int TransportDestinationId { get; set; }

        public Core.Domain.TransportDestinations.TransportDestination TransportDestination { get; set; }

        public int CurrentAccountId { get; set; }

        public Core.Domain.Accounting.CurrentAccount CurrentAccount { get; set; }

        public int TransferCount { get; set; }

        public IList<Core.Domain.TransportOrders.TransportOrder> TransportOrders { get; set; }
    }
}
