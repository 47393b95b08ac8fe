/*
 * Imports Shell fuel sales transactions for vehicles recorded as out of service and stores them as
 * fuel purchases. Execute finds the company and its "live_customersalestransaction" API settings,
 * then groups the out-of-service records by plate number with each vehicle's entry and leave
 * dates. It asks the Shell SOAP service for each plate's transactions since the cutoff date. Each
 * new transaction is matched to the vehicle whose date window contains it, and the resulting
 * purchases are saved one plate at a time.
 */
using Autofac;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Utilities.HttpRequest;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Fuel;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using CaldeTec.Core.Domain.Shell;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Services.Shell
{
    /// <summary>
    /// Runs as a scheduled task through ITask.Execute. All its services come in through the
    /// constructor, and the class keeps no state between runs.
    /// </summary>
    public class Task_TransportVehicleDailyOutOfService : ITask
    {
        #region Fields
        private readonly ILocalizationService _localizationService;
        private readonly IScheduleTaskService _scheduleTaskService;
        private readonly ICompanyService _companyService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ICustomerSalesTransactionService _customerSalesTransactionService;
        private readonly IFuelPurchaseService _fuelPurchaseService;
        private readonly IWorkContext _workContext;
        private readonly ILogger _logger;
        /// <summary>
        /// Supplies the out-of-service records that decide which plates are queried.
        /// </summary>
        private readonly ITransportVehicleDailyOutOfOrderService _transportVehicleDailyOutOfOrderService;
        private readonly IFuelProviderService _fuelProviderService;
        #endregion

        #region Contructors
        /// <summary>
        /// Stores each injected service. Execute uses only some of them.
        /// </summary>
        public Task_TransportVehicleDailyOutOfService(
            ILocalizationService localizationService,
            IScheduleTaskService scheduleTaskService,
            ICompanyService companyService,
            ITransportOrderService transportOrderService,
            ITransportVehicleService transportVehicleService,
            ICustomerSalesTransactionService customerSalesTransactionService,
            IFuelPurchaseService fuelPurchaseService,
            IWorkContext workContext,
            ILogger logger,
            ITransportVehicleDailyOutOfOrderService transportVehicleDailyOutOfOrderService,
            IFuelProviderService fuelProviderService
            )
        {
            this._localizationService = localizationService;
            this._scheduleTaskService = scheduleTaskService;
            this._companyService = companyService;
            this._transportOrderService = transportOrderService;
            this._transportVehicleService = transportVehicleService;
            this._customerSalesTransactionService = customerSalesTransactionService;
            this._fuelPurchaseService = fuelPurchaseService;
            this._workContext = workContext;
            this._logger = logger;
            this._transportVehicleDailyOutOfOrderService = transportVehicleDailyOutOfOrderService;
            this._fuelProviderService = fuelProviderService;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Logs start and end messages on every run. The import itself only happens inside the
        /// early-morning time window, and only when both the company and its API settings are
        /// found.
        /// </summary>
        public void Execute()
        {
            _logger.Information("Çalışmayan araç Shell veri aktarımı --> task started.");

            _logger.Information("SHELL Task Started for TransportVehicleDailyOutOfService");
            // The company is looked up by the upper-cased friendly name of the Filo enum value.
            // FirstOrDefault gives null when nothing matches, which leads to the error log in the
            // else branch.
            string companyName = Core.Domain.Companies.Companies.Filo.GetFriendlyName().ToUpper();
            var company = _companyService.GetAllCompanies(companyName: companyName).FirstOrDefault();



            // Both bounds are built from the current local date. The import runs only when the
            // time is strictly after 00:00 and before 01:30. For example, a run at 00:45 imports,
            // while a run at 02:00 or exactly at 00:00 only logs.
            var dateOne30Am = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 01, 30, 00);
            if (new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 00, 00, 00) < DateTime.Now && DateTime.Now < dateOne30Am)
            {
                _logger.Information("SHELL Task Started for TransportVehicleDailyOutOfService işlem yaptı : " + DateTime.Now.ToString());
                if (company != null)
                {
                    // The API name is trimmed and lower-cased before comparing, so stray spaces or
                    // a different case in the stored name still match.
                    var apiSalesTransactionSetting = company.CompanyApis.FirstOrDefault(x => x.ApiName.Trim().ToLower() == "live_customersalestransaction");


                    if (apiSalesTransactionSetting != null)
                    {
                        var scheduleTask = _scheduleTaskService.Get(x => x.Name.Trim().ToLower() == "çalışmayan araç shell veri aktarımı").FirstOrDefault();
                        // The cutoff is 15 days before the task's last end time, or before now if
                        // it has never ended. For example, a LastEnd of the 20th gives a cutoff of
                        // the 5th. The same cutoff filters the out-of-service records, sets the
                        // Shell query start and limits the existing-date check.
                        var lastEndDate = (scheduleTask.LastEnd ?? DateTime.Now).AddDays(-15);
                        IDictionary<string, List<TransportVehiclePlateModel>> _vehiclePlateNumberDictionary = new Dictionary<string, List<TransportVehiclePlateModel>>();
                        
                        // With pageSize int.MaxValue all records since the cutoff come back in one
                        // page.
                        foreach (var outOfService in _transportVehicleDailyOutOfOrderService.GetTransportVehicleDailyOutOfServices(nonWorkingDateFrom: lastEndDate, pageIndex: 0, pageSize: int.MaxValue).ToList())
                        {

                            #region Init Dictionary
                          
                            var vehiclePlateNumber = outOfService.TransportVehicle.VehiclePlateNumber;
                            var vehicleId = outOfService.TransportVehicle.Id;
                            // A missing entry date becomes DateTime.MinValue, so the vehicle's
                            // window has no lower limit.
                            var entryDate = outOfService.TransportVehicle.VehicleEntryDate ?? DateTime.MinValue;
                            var leaveDate = outOfService.TransportVehicle.VehicleLeaveDate ?? null;

                            if (!_vehiclePlateNumberDictionary.ContainsKey(vehiclePlateNumber))
                            {
                                _vehiclePlateNumberDictionary.Add(vehiclePlateNumber, new List<TransportVehiclePlateModel>());
                            }

                            // A plate gets one entry per vehicle Id. Several out-of-service days
                            // for the same vehicle do not add duplicates, but different vehicles
                            // that shared a plate each keep their own window.
                            if (!_vehiclePlateNumberDictionary[vehiclePlateNumber].Any(x => x.VehicleId == vehicleId))
                            {
                                // A missing leave date becomes one year from now, so a vehicle
                                // still in the fleet matches every transaction up to the query
                                // end.
                                leaveDate = !leaveDate.HasValue ? DateTime.Now.AddYears(1) : leaveDate;
                                _vehiclePlateNumberDictionary[vehiclePlateNumber].Add(new TransportVehiclePlateModel() { VehicleId = vehicleId, EntryDate = entryDate, LeaveDate = leaveDate });
                            }
                            #endregion
                        }

                        var fuelPurchaseList = new List<FuelPurchase>();
                        var _shellResponse = new List<ShellSalesTransactionResponse>();
                        var transportSettings = EngineContext.Current.Resolve<TransportSettings>();
                        // The provider name is compared case-insensitively. The Id stays null when
                        // no "Shell" provider exists.
                        var fuelProviderId = _fuelProviderService.Get(a => a.Name.ToLower() == "Shell".ToLower()).FirstOrDefault()?.Id;
                        foreach (var plateCode in _vehiclePlateNumberDictionary.Keys)
                        {
                            var q = new ShellSalesTransactionQueryData()
                            {
                                CustomerCode = apiSalesTransactionSetting.ApiCustomerCode,
                                UserId = apiSalesTransactionSetting.ApiUserId,
                                Password = apiSalesTransactionSetting.ApiPassword,
                                BranchCode = apiSalesTransactionSetting.ApiBranchCode,
                                StartDate = lastEndDate,
                                EndDate = DateTime.Now,
                                PlateCode = plateCode.PadLeft(8, '0')
                            };

                            var request = _customerSalesTransactionService.CreateHttpRequest(url: apiSalesTransactionSetting.Host, httpMethod: HttpMethods.POST);
                            // Builds the SOAP envelope from the query, sends it and reads the
                            // parsed response. Plates with no transactions are skipped without any
                            // database work.
                            var response = request.CreateSoapEnvelope(q).Send().GetResponse();
                            if (response.CountOfSalesTransaction > 0)
                            {
                                // Gets the transaction dates already stored for this plate and
                                // provider since the cutoff. Shell transactions on those exact
                                // dates are ignored.
                                var transactionDates = _fuelPurchaseService.GetExistingTransactionDates(plateCode, lastEndDate, fuelProviderId);

                                if (_vehiclePlateNumberDictionary.ContainsKey(plateCode))
                                {
                                    #region Loop
                                    foreach (var _shellTransaction in response.ListOfSalesTransaction)
                                    {
                                        if (!transactionDates.Contains(_shellTransaction.Transaction_date))
                                        {
                                            // Keeps the vehicles whose entry date is before the
                                            // transaction and whose leave date is on or after it.
                                            // They are ordered by leave date, earliest first, with
                                            // ties kept in descending entry-date order, and the
                                            // first one is taken. If no vehicle's window contains
                                            // the transaction, it is dropped.
                                            var result = _vehiclePlateNumberDictionary[plateCode].OrderByDescending(x => x.EntryDate).OrderBy(x => x.LeaveDate).Where(x => x.EntryDate < _shellTransaction.Transaction_date && x.LeaveDate >= _shellTransaction.Transaction_date).FirstOrDefault();

                                            if (result != null)
                                            {
                                                var fuelPurchaseEntity = CreateFuelPurchaseEntity(
                                                   transportVehicleId: result.VehicleId,
                                                   fuelProviderId: fuelProviderId,
                                                   shellTransaction: _shellTransaction
                                               );

                                                fuelPurchaseList.Add(fuelPurchaseEntity);
                                            }
                                        }
                                    }
                                    #endregion
                                }

                                // Saves after each plate and then empties the list, so each insert
                                // holds only one plate's purchases.
                                SaveFuelPurchaseEntity(fuelPurchaseList);
                                fuelPurchaseList.Clear();
                            }

                        }
                    }
                    else
                    {
                        // The missing API name is formatted into a localized message.
                        _logger.Error(string.Format(_localizationService.GetResource("Web.CompanyApi.NotFoundWithName"), "live_customersalestransaction"));
                    }
                }
                else
                {
                    _logger.Error(string.Format(_localizationService.GetResource("Web.Companies.NotFoundWithName"), companyName));
                }
            }


            _logger.Information("SHELL Task Ended for TransportVehicleDailyOutOfService");
        }

        /// <summary>
        /// Removes purchases that already exist with the same vehicle Id and exact transaction
        /// date, then inserts the rest in one call. This second check also catches purchases stored
        /// for the same vehicle under another plate.
        /// </summary>
        private void SaveFuelPurchaseEntity(IList<FuelPurchase> entity)
        {
            var fuels = _fuelPurchaseService.Get();
            IList<FuelPurchase> list = new List<FuelPurchase>();
            foreach (var _fuelPurchase in entity)
            {
                // Only the vehicle and the timestamp are compared. Station, amount and reference
                // are not part of the match.
                var f = fuels.FirstOrDefault(x => x.TransportVehicleId == _fuelPurchase.TransportVehicleId
                                              && x.TransactionDate == _fuelPurchase.TransactionDate);

                if (f == null)
                {
                    list.Add(_fuelPurchase);
                }
            }
            // Runs even when every purchase was filtered out, passing an empty list.
            _fuelPurchaseService.InsertFuelPurchase(list);
        }

        /// <summary>
        /// Copies the Shell transaction fields one-to-one into a new FuelPurchase. The reference
        /// number is stored as text, the record is marked not deleted and the creator is set to
        /// user Id 1. The fuelProviderId must have a value, because reading .Value on a null int?
        /// throws InvalidOperationException.
        /// </summary>
        private FuelPurchase CreateFuelPurchaseEntity(ShellSalesTransactionInfo shellTransaction, int transportVehicleId, int? fuelProviderId)
        {
            FuelPurchase result = new FuelPurchase()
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

            return result;
        }


        #endregion
    }

    /// <summary>
    /// Holds one vehicle's time on a plate. Execute always fills LeaveDate, so the null case in the
    /// matching code never comes from Execute.
    /// </summary>
    public class TransportVehiclePlateModel
    {
        public int VehicleId { get; set; }
        public DateTime EntryDate { get; set; }
        public DateTime? LeaveDate { get; set; }
    }
}
