/*
 * Imports fuel sales transactions from a Shell SOAP service into fuel purchase records for one
 * company. Execute finds the company and its "live_customersalestransaction" API entry, then sets
 * a start time from the last finish of the "shell task" schedule. It maps each plate number from
 * recent transport orders to the vehicles that used it, each with an entry and leave window, and
 * sends one request per plate. Each returned transaction whose date is not already stored is given
 * to the vehicle whose window contains it, converted by CreateFuelPurchaseEntity, and saved per
 * plate through SaveFuelPurchaseEntity, which also skips vehicle-and-date duplicates.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Shell;
using CaldeTec.Core.Domain.Tasks;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Fuel;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Tasks;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Shell
{
    /// <summary>
    /// Implements ITask, with Execute as the single entry point; the constructor only stores the
    /// injected services.
    /// </summary>
    public class Task_CustomerSales : ITask
    {

        private readonly ILocalizationService _localizationService;
        private readonly IScheduleTaskService _scheduleTaskService;
        private readonly ICompanyService _companyService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ICustomerSalesTransactionService _customerSalesTransactionService;
        private readonly IFuelPurchaseService _fuelPurchaseService;
        private readonly IWorkContext _workContext;
        private readonly ILogger _logger;
        private readonly IFuelProviderService _fuelProviderService;

        public Task_CustomerSales(ILocalizationService localizationService,
                     IScheduleTaskService scheduleTaskService,
                     ICompanyService companyService,
                     ITransportOrderService transportOrderService,
                     ITransportVehicleService transportVehicleService,
                     ICustomerSalesTransactionService customerSalesTransactionService,
                     IFuelPurchaseService fuelPurchaseService,
                     IWorkContext workContext,
                     ILogger logger,
                     IFuelProviderService fuelProviderService
            )
        {
            _localizationService = localizationService;
            _scheduleTaskService = scheduleTaskService;
            _companyService = companyService;
            _transportOrderService = transportOrderService;
            _transportVehicleService = transportVehicleService;
            _customerSalesTransactionService = customerSalesTransactionService;
            _fuelPurchaseService = fuelPurchaseService;
            _workContext = workContext;
            _logger = logger;
            _fuelProviderService = fuelProviderService;
        }

        public void Execute()
        {
            _logger.Information("SHELL Task Started");
            // The lookup name is the enum's friendly name in upper case, and only the first
            // matching company is used; with no match the else branch logs the name.
            var companyName = CaldeTec.Core.Domain.Companies.Companies.Calmenia.GetFriendlyName().ToUpper();
            var company = _companyService.GetAllCompanies(companyName: companyName).FirstOrDefault();
            if (company != null)
            {
                // The API entry is matched after trimming and lower-casing its name, so stray
                // spaces or capitals in stored data still match.
                var companyApi = company.CompanyApis.FirstOrDefault(x => x.ApiName.Trim().ToLower() == "live_customersalestransaction");
                if(companyApi != null)
                {
                    var scheduledTask = _scheduleTaskService.Get(x => x.Name.Trim().ToLower() == "shell task").FirstOrDefault();
                    // With no recorded finish, the import starts from a fixed start date;
                    // otherwise it starts ten days before the last finish. For example, a last
                    // finish on day 20 gives a start on day 10, so the window overlaps the
                    // previous run and the existing-date check skips repeats.
                    var StartTime = (!scheduledTask.LastEnd.HasValue) ? new DateTime(2020, 09, 01) : scheduledTask.LastEnd.Value.AddDays(-10);

                    // One plate can belong to several vehicles over time, so each plate keeps a
                    // list of vehicle windows rather than a single id.
                    Dictionary<string, List<TransportVehiclePlateModel>> plateVehicleIds = new Dictionary<string, List<TransportVehiclePlateModel>>();
                    // Flattens the vehicles of every order dated after StartTime; a vehicle
                    // appears once per order, so the same id can recur many times here.
                    var transportOrders = _transportOrderService.Get(x => x.TransportOrderDate > StartTime).SelectMany(x=>x.TransportOrderVehicles).ToList();
                    foreach (var transportOrder in transportOrders)
                    {
                        string plateNumber = transportOrder.TransportVehicle.VehiclePlateNumber;
                        int _vehicleId = transportOrder.TransportVehicle.Id;
                        // A missing entry date becomes DateTime.MinValue, leaving the window open
                        // at its start.
                        var entryDate = transportOrder.TransportVehicle.VehicleEntryDate != null ? transportOrder.TransportVehicle.VehicleEntryDate.GetValueOrDefault() : DateTime.MinValue;
                        var leaveDate = transportOrder.TransportVehicle.VehicleLeaveDate == null ? (DateTime?)null : transportOrder.TransportVehicle.VehicleLeaveDate;
                        if (!plateVehicleIds.ContainsKey(plateNumber))
                        {
                            plateVehicleIds.Add(plateNumber, new List<TransportVehiclePlateModel>());
                        }

                        // Only the first occurrence of a vehicle id is kept for a plate; later
                        // orders for the same vehicle add nothing.
                        if (!plateVehicleIds[plateNumber].Any(x => x.VehicleId == _vehicleId))
                        {
                            // A leave date at midnight is pushed to 23:59:59 of that same day, so
                            // transactions made on the leave day still match. A missing leave date
                            // becomes one year from now, leaving the window open at its end.
                            leaveDate = (leaveDate != null) ? leaveDate.Value.AddDays(1).AddSeconds(-1) : DateTime.Now.AddYears(1);
                            plateVehicleIds[plateNumber].Add(new TransportVehiclePlateModel
                            {
                                VehicleId = _vehicleId,
                                EntryDate = entryDate,
                                LeaveDate = leaveDate,
                            });
                        }
                    }

                    var entityList = new List<FuelPurchase>();

                    var fuelSettings = EngineContext.Current.Resolve<TransportSettings>();
                    // The provider is matched by name, ignoring case; its id is passed both to the
                    // existing-date query and to every new entity.
                    var fuelProvider = _fuelProviderService.Get(a => a.Name.ToLower() == ("Shell").ToLower()).FirstOrDefault();
                    int? provider = fuelProvider?.Id;

                    // One service call is made per distinct plate.
                    foreach (var plate in plateVehicleIds.Keys)
                    {
                        // The window runs from StartTime to now. The plate is left-padded with
                        // zeros to eight characters, so "34AB12" is sent as "0034AB12"; longer
                        // plates are sent unchanged.
                        ShellSalesTransactionQueryData payload = new ShellSalesTransactionQueryData
                        {
                            CustomerCode = companyApi.ApiCustomerCode,
                            UserId = companyApi.ApiUserId,
                            Password = companyApi.ApiPassword,
                            BranchCode = companyApi.ApiBranchCode,
                            StartDate = StartTime,
                            EndDate = DateTime.Now,
                            PlateCode = plate.PadLeft(8, '0')
                        };

                        // Builds a POST to the company host, wraps the payload in a SOAP envelope,
                        // sends it, and reads the parsed response.
                        ShellSalesTransactionResponse salesTransaction =
                            _customerSalesTransactionService
                            .CreateHttpRequest(companyApi.Host, CaldeTec.Core.Utilities.HttpRequest.HttpMethods.POST)
                            .CreateSoapEnvelope(payload)
                            .Send()
                            .GetResponse();
                        if (salesTransaction.CountOfSalesTransaction > 0)
                        {
                            // Transaction date is the duplicate key here: any date already stored
                            // for this plate and provider since StartTime causes the incoming
                            // transaction to be skipped.
                            var existingTransactionDates = _fuelPurchaseService.GetExistingTransactionDates(plate, StartTime, provider);
                            if (plateVehicleIds.ContainsKey(plate))
                            {
                                foreach (var _shellTransaction in salesTransaction.ListOfSalesTransaction)
                                {
                                    if (!existingTransactionDates.Contains(_shellTransaction.Transaction_date))
                                    {
                                        // The later OrderBy becomes the main sort, so windows with
                                        // the earliest leave date come first, and equal leave
                                        // dates keep the latest entry date first. A transaction
                                        // matches when it falls after the entry date and on or
                                        // before the leave date. For example, entry on day 1 and
                                        // leave on day 10 (extended to 23:59:59) accept a sale on
                                        // the afternoon of day 10, but not one at exactly the
                                        // entry time.
                                        var vehicle = plateVehicleIds[plate].OrderByDescending(x => x.EntryDate).OrderBy(x => x.LeaveDate).FirstOrDefault(x => (x.EntryDate < _shellTransaction.Transaction_date && _shellTransaction.Transaction_date <= x.LeaveDate));
                                        // A transaction that falls in no vehicle window is dropped
                                        // without being logged.
                                        if (vehicle != null)
                                        {
                                            var fuelPurchaseEntity = CreateFuelPurchaseEntity(_shellTransaction, vehicle.VehicleId, provider);
                                            entityList.Add(fuelPurchaseEntity);
                                        }
                                    }
                                }
                            }
                            // Saving per plate and then clearing the list keeps one plate's
                            // entities from being saved again with the next plate.
                            SaveFuelPurchaseEntity(entityList);
                            entityList.Clear();
                        }
                    }
                }
                else
                {
                    _logger.Error(string.Format(_localizationService.GetResource("Web.CompanyApi.NotFoundWithName"), "live_customersalestransaction"));
                }
            }
            else
            {
                _logger.Error(string.Format(_localizationService.GetResource("Web.Companies.NotFoundWithName"), companyName));
            }
            // The end message is logged on every path, including when the company or API entry is
            // missing.
            _logger.Information("SHELL Task Ended");
        }

        /// <summary>
        /// Loads all fuel purchases and drops any new entity whose vehicle id and exact transaction
        /// date already exist. Entities within the same batch are not compared with each other. The
        /// insert is called even when every entity was filtered out.
        /// </summary>
        private void SaveFuelPurchaseEntity(IList<FuelPurchase> entity)
        {
            var existingEntity = _fuelPurchaseService.Get();
            
            IList<FuelPurchase> Entities = new List<FuelPurchase>();
            foreach (var _fuelPurchase in entity)
            {
                var _alreadyExist = existingEntity.FirstOrDefault(x => x.TransportVehicleId == _fuelPurchase.TransportVehicleId && x.TransactionDate == _fuelPurchase.TransactionDate);
                if (_alreadyExist == null)
                {
                    Entities.Add(_fuelPurchase);
                }
            }
            _fuelPurchaseService.InsertFuelPurchase(Entities);
        }

        /// <summary>
        /// Copies the transaction fields one to one into a new, not-deleted FuelPurchase created by
        /// user id 1. The provider id is read with .Value, so it requires a non-null argument, and
        /// the Shell reference is stored as text.
        /// </summary>
        private FuelPurchase CreateFuelPurchaseEntity(ShellSalesTransactionInfo shellTransaction, int transportVehicleId, int? fuelProviderId)
        {
            var fuelPurchase = new FuelPurchase
            {
                TransportVehicleId = transportVehicleId,
                FuelProviderId = fuelProviderId.Value,
                FuelProviderReferenceNumber = shellTransaction.Shell_Reference.ToString(),
                StationCode = shellTransaction.Retail_outlet_code,
                StationName = shellTransaction.Retail_outlet_name,
                StationProvince = shellTransaction.Rtl_otlt_province,
                TransactionDate = shellTransaction.Transaction_date,
                VehicleIdentificationDeviceType = shellTransaction.Viu_type,
                FuelName = shellTransaction.Fuel_name,
                UnitPrice = shellTransaction.Unit_price,
                Volume = shellTransaction.Volume,
                TotalAmount = shellTransaction.Sales_total_amount,
                DeviceNumber = shellTransaction.Card_no,
                DepartmentCode = shellTransaction.Department_code,
                DepartmentName = shellTransaction.Department_name,
                CustomerCode = shellTransaction.Customer_code,

                IsDeleted = false,
                CreatedByUserId = 1
            };

            return fuelPurchase;
        }
    }
}
