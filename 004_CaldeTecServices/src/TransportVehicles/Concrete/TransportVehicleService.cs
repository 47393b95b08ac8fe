/*
 * Manages transport vehicles and four kinds of vehicle lookup records (till, climate, lift and
 * insurance-company types) through repositories. It also imports one plate's recent fuel purchases
 * from external company APIs into stored fuel purchases. Every kind follows the same pattern.
 * Mutating methods write through that kind's repository and then clear every cache entry under its
 * key prefix, while by-id reads go through the cache manager, so the next read after a change
 * reloads from the repository. Only vehicle changes raise entity events. The fuel import resolves
 * a company and its API settings, finds the vehicle's time window from recent transport orders,
 * queries the remote service, and inserts only purchases that are not already stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Autofac;

using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.PetrolOfisi;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.Shell;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Events;
using CaldeTec.Services.Fuel;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.PetrolOfisi;
using CaldeTec.Services.Shell;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    /// <summary>
    /// The vehicle by-id and by-plate key formats both begin with the vehicle pattern prefix, so a
    /// single RemoveByPattern call with that prefix targets both. The plate key takes the
    /// uppercased plate and the company id, for example plate "34ab12" in company 7 gives
    /// "TMS.TransportVehicle.plate-34AB12-7".
    /// </summary>
    public class TransportVehicleService : ITransportVehicleService
    {
        #region Constants

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportVehicle ID
        /// </remarks>
        private const string TV_BY_ID_KEY = "TMS.TransportVehicle.id-{0}";
        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportVehicle PlateNumber
        /// {1} : TransportVehicle OwnerCompany
        /// </remarks>
        private const string TV_BY_PLATE_NUMBER = "TMS.TransportVehicle.plate-{0}-{1}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string TV_PATTERN_KEY = "TMS.TransportVehicle.";

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportVehicleTillType ID
        /// </remarks>
        private const string TRANSPORT_VEHICLE_TILL_TYPE_BY_ID_KEY = "TMS.TransportVehicleTillType.id-{0}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string TRANSPORT_VEHICLE_TILL_TYPE_PATTERN_KEY = "TMS.TransportVehicleTillType.";
        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportVehicleClimateType ID
        /// </remarks>
        private const string TRANSPORT_VEHICLE_CLIMATE_TYPE_BY_ID_KEY = "TMS.TransportVehicleClimateType.id-{0}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string TRANSPORT_VEHICLE_CLIMATE_TYPE_PATTERN_KEY = "TMS.TransportVehicleClimateType.";
        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportVehicleLiftType ID
        /// </remarks>
        private const string TRANSPORT_VEHICLE_LIFT_TYPE_BY_ID_KEY = "TMS.TransportVehicleLiftType.id-{0}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string TRANSPORT_VEHICLE_LIFT_TYPE_PATTERN_KEY = "TMS.TransportVehicleLiftType.";
        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportVehicleInsuranceCompany ID
        /// </remarks>
        private const string TRANSPORT_VEHICLE_INSURANCE_COMPANY_BY_ID_KEY = "TMS.TransportVehicleInsuranceCompany.id-{0}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string TRANSPORT_VEHICLE_INSURANCE_COMPANY_PATTERN_KEY = "TMS.TransportVehicleInsuranceCompany.";
        #endregion

        #region Fields

        /// <summary>
        /// One repository per entity kind. Each kind's insert, update, delete and lookup methods
        /// touch only their own repository and their own cache prefix.
        /// </summary>
        private readonly IRepository<TransportVehicle> _transportVehicleRepository;
        private readonly IRepository<TransportVehicleTillType> _transportVehicleTillTypeRepository;
        private readonly IRepository<TransportVehicleClimateType> _transportVehicleClimateTypeRepository;
        private readonly IRepository<TransportVehicleLiftType> _transportVehicleLiftTypeRepository;
        private readonly IRepository<TransportVehicleInsuranceCompany> _transportVehicleInsuranceCompanyRepository;

        /// <summary>
        /// The cache manager is shared by all five entity kinds. The event publisher is used only
        /// by the vehicle methods. The services from the company service onward are used only by
        /// the fuel purchase import and its two private helpers.
        /// </summary>
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;
        private readonly ICompanyService _companyService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly IFuelPurchaseService _fuelPurchaseService;
        private readonly ILogger _logger;
        private readonly ILocalizationService _localizationService;
        private readonly ICustomerSalesTransactionService _customerSalesTransactionService;
        private readonly IFuelProviderService _fuelProviderService;
        private readonly IPetrolOfisiService _petrolOfisiService;

        #endregion

        #region Constructor

        /// <summary>
        /// Dependencies are supplied by the container and stored without null checks, so a missing
        /// dependency surfaces only when a method first uses it.
        /// </summary>
        public TransportVehicleService(
            IRepository<TransportVehicle> transportVehicleRepository,
            IRepository<TransportVehicleTillType> transportVehicleTillTypeRepository,
            IRepository<TransportVehicleClimateType> transportVehicleClimateTypeRepository,
            IRepository<TransportVehicleLiftType> transportVehicleLiftTypeRepository,
            IRepository<TransportVehicleInsuranceCompany> transportVehicleInsuranceCompanyRepository,

            ICacheManager cacheManager,
            IEventPublisher eventPublisher,
            ICompanyService companyService,
            ITransportOrderService transportOrderService,
            IFuelPurchaseService fuelPurchaseService,
            ILogger logger,
            ILocalizationService localizationService,
            ICustomerSalesTransactionService customerSalesTransactionService,
            IFuelProviderService fuelProviderService,
            IPetrolOfisiService petrolOfisiService)
        {
            _transportVehicleRepository = transportVehicleRepository;
            _transportVehicleTillTypeRepository = transportVehicleTillTypeRepository;
            _transportVehicleClimateTypeRepository = transportVehicleClimateTypeRepository;
            _transportVehicleLiftTypeRepository = transportVehicleLiftTypeRepository;
            _transportVehicleInsuranceCompanyRepository = transportVehicleInsuranceCompanyRepository;

            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
            _companyService = companyService;
            _transportOrderService = transportOrderService;
            _fuelPurchaseService = fuelPurchaseService;
            _logger = logger;
            _localizationService = localizationService;
            _customerSalesTransactionService = customerSalesTransactionService;
            _fuelProviderService = fuelProviderService;
            _petrolOfisiService = petrolOfisiService;
        }

        #endregion

        #region Methods

        #region TransportVehicle

        /// <summary>
        /// Inserts TransportVehicle
        /// </summary>
        /// <param name="transportVehicle">TransportVehicle</param>
        public void InsertTransportVehicle(TransportVehicle transportVehicle)
        {
            // A null entity is rejected before any repository or cache work, so nothing is written
            // or invalidated.
            if (transportVehicle == null)
            {
                throw new ArgumentNullException(nameof(transportVehicle));
            }

            // The plate is normalized to uppercase with all spaces removed before storing, so "34
            // ab 123" is saved as "34AB123". A null plate throws NullReferenceException here,
            // because only the entity itself is null-checked.
            transportVehicle.VehiclePlateNumber = transportVehicle.VehiclePlateNumber.ToUpper().Replace(" ", "");
            // The added date is always set to the server's local time, overwriting any value the
            // caller supplied.
            transportVehicle.VehicleAddedDate = DateTime.Now;

            _transportVehicleRepository.Insert(transportVehicle);

            // This runs after the insert so that cached by-id and by-plate entries are dropped and
            // later reads go back to the repository.
            _cacheManager.RemoveByPattern(TV_PATTERN_KEY);
            // The event is raised last, once the row is stored and the cache is cleared.
            _eventPublisher.EntityInserted(transportVehicle);
        }

        /// <summary>
        /// Updates the TransportVehicle
        /// </summary>
        /// <param name="transportVehicle">TransportVehicle</param>
        public void UpdateTransportVehicle(TransportVehicle transportVehicle)
        {
            if (transportVehicle == null)
            {
                throw new ArgumentNullException(nameof(transportVehicle));
            }

            // Updates apply the same plate normalization as inserts, so a plate edited with spaces
            // is stored in compact uppercase form.
            transportVehicle.VehiclePlateNumber = transportVehicle.VehiclePlateNumber.ToUpper().Replace(" ", "");
            // Only RecordUpdateDate is stamped here, so the original VehicleAddedDate is kept.
            transportVehicle.RecordUpdateDate = DateTime.Now;

            _transportVehicleRepository.Update(transportVehicle);

            _cacheManager.RemoveByPattern(TV_PATTERN_KEY);
            _eventPublisher.EntityUpdated(transportVehicle);
        }

        /// <summary>
        /// Deletes a TransportVehicle 
        /// </summary>
        /// <param name="transportVehicle">TransportVehicle</param>	
        public void DeleteTransportVehicle(TransportVehicle transportVehicle, bool isHardDelete = false)
        {
            if (transportVehicle == null)
            {
                throw new ArgumentNullException(nameof(transportVehicle));
            }

            // This is the default soft delete. It marks the vehicle both deleted and inactive and
            // updates the row. Listing and plate lookup then skip it, but GetTransportVehicleById
            // still returns it because GetById applies no deleted filter.
            if (!isHardDelete)
            {
                transportVehicle.IsDeleted = true;
                transportVehicle.IsActive = false;
                _transportVehicleRepository.Update(transportVehicle);
            }
            else
            {
                // A hard delete removes the row and raises EntityDeleted in addition to the
                // EntityUpdated raised below.
                _transportVehicleRepository.Delete(transportVehicle);
                _eventPublisher.EntityDeleted(transportVehicle);
            }

            // The cache is cleared on both branches, so a cached copy of a soft-deleted or removed
            // vehicle is not served again.
            _cacheManager.RemoveByPattern(TV_PATTERN_KEY);
            _eventPublisher.EntityUpdated(transportVehicle);
        }

        /// <summary>
        /// Gets a TransportVehicle
        /// </summary>
        /// <param name="transportVehicleId">TransportVehicle Id</param>
        /// <returns>TransportVehicle</returns>
        public TransportVehicle GetTransportVehicleById(int transportVehicleId)
        {
            // Zero and negative ids return null without touching the cache or the repository.
            if (transportVehicleId <= 0)
            {
                return null;
            }

            // The key is built from the id, so id 42 gives "TMS.TransportVehicle.id-42". The
            // repository loader runs only when the cache manager has no entry under that key.
            string key = string.Format(TV_BY_ID_KEY, transportVehicleId);
            return _cacheManager.Get(key, () =>
            {
                return _transportVehicleRepository.GetById(transportVehicleId);
            });
        }

        /// <summary>
        /// Gets a TransportVehicle
        /// </summary>
        /// <param name="transportVehiclePlateNumber">TransportVehicle PlateNumber</param>
        /// <returns>TransportVehicle</returns>
        public TransportVehicle GetTransportVehicleByPlateNumber(string transportVehiclePlateNumber, int companyId)
        {
            // A null, empty or whitespace-only plate returns null without a query.
            if (string.IsNullOrWhiteSpace(transportVehiclePlateNumber))
            {
                return null;
            }

            // The key includes the company id, so the same plate registered under two companies is
            // cached as two separate entries.
            string key = string.Format(TV_BY_PLATE_NUMBER, transportVehiclePlateNumber.ToUpper(), companyId);
            return _cacheManager.Get(key, () =>
            {
                // This matches non-deleted vehicles of the given company whose stored plate equals
                // the uppercased argument. Spaces are not stripped from the argument here, so it
                // must already be in the compact form that insert and update store. With no
                // ordering, the first match is returned, or null if there is none.
                return _transportVehicleRepository.Table.FirstOrDefault(x => x.IsDeleted == false && x.CompanyId == companyId && x.VehiclePlateNumber == transportVehiclePlateNumber.ToUpper());
            });
        }

        /// <summary>
        /// Gets all TransportVehicles
        /// </summary>
        /// <param name="companyId">Company Id</param>
        /// <param name="driverUserId">Driver User Id</param>
        /// <param name="transportVehicleTypeId">Transport Vehicle Type Id</param>
        /// <param name="transportVehicleBoxTypeId">Transport Vehicle Box Type Id</param>
        /// <param name="vehiclePlateNumber">TransportVehicle Plate Number</param>
        /// <param name="vehicleNote">TransportVehicle Note</param>
        /// <param name="showDeleted">Is Show Deleted</param>
        /// <param name="transportVehicleStatusId">Transport Vehicle Status Id</param>
        /// <param name="transportDestinationIds">Transport DestinationIds</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportVehicles</returns>
        public IPagedList<TransportVehicle> GetAllTransportVehicles(int? companyId = null, int? driverUserId = null,
            int? transportVehicleTypeId = null, int? transportVehicleBoxTypeId = null, string vehiclePlateNumber = null,
            string vehicleNote = null, bool showDeleted = false, int? transportVehicleStatusId = null,
            User authorizedUser = null, int[] transportDestinationIds = null, bool showActive = true,
            int pageIndex = 0, int pageSize = int.MaxValue, int? transportVehicleLicenseOwnerId = null, int? currentAccountId = null)
        {
            // Builds one composable query in which every filter below is ANDed on only when its
            // argument is set. Called with all defaults, it returns every non-deleted, active
            // vehicle.
            var query = _transportVehicleRepository.Table;

            // showDeleted and showActive are independent. A soft delete also clears IsActive, so
            // deleted vehicles appear only when showDeleted is true and showActive is false.
            if (!showDeleted)
            {
                query = query.Where(x => x.IsDeleted == false);
            }

            if (showActive)
            {
                query = query.Where(x => x.IsActive);
            }


            // Each numeric id filter ignores null, zero and negative values, so passing 0 means no
            // restriction on that field.
            if (companyId.HasValue && companyId.Value > 0)
                query = query.Where(x => x.CompanyId == companyId.Value);

            if (driverUserId.HasValue && driverUserId.Value > 0)
                query = query.Where(x => x.DriverUserId == driverUserId.Value);

            if (transportVehicleTypeId.HasValue && transportVehicleTypeId.Value > 0)
                query = query.Where(x => x.TransportVehicleTypeId == transportVehicleTypeId.Value);

            if (transportVehicleBoxTypeId.HasValue && transportVehicleBoxTypeId.Value > 0)
                query = query.Where(x => x.TransportVehicleBoxTypeId == transportVehicleBoxTypeId.Value);

            // The plate and note filters are substring matches on the text as given. The plate
            // argument is not uppercased or compacted the way stored plates are.
            if (!string.IsNullOrWhiteSpace(vehiclePlateNumber))
                query = query.Where(x => x.VehiclePlateNumber.Contains(vehiclePlateNumber));

            if (!string.IsNullOrWhiteSpace(vehicleNote))
                query = query.Where(x => x.VehicleNote.Contains(vehicleNote));

            // The status filter follows the same rule: only a positive value restricts the result.
            if (transportVehicleStatusId.HasValue && transportVehicleStatusId.Value > 0)
                query = query.Where(x => x.TransportVehicleStatusId == transportVehicleStatusId);

            // If the user is not a logistics carrier administrator, results are limited to
            // vehicles with at least one destination among the user's authorized destinations. A
            // non-administrator with no authorized destinations therefore gets an empty result.
            // Passing no user applies no restriction.
            if (authorizedUser != null && !authorizedUser.IsLogisticsCarrierAdministrator())
            {
                // The authorized destination ids are captured as a plain array first, so the query
                // lambda compares against simple ids rather than the user's navigation collection.
                int[] authorizedTransportDestinationIds = authorizedUser.AuthorizedTransportDestinations.Select(x => x.Id).ToArray();
                query = query.Where(x => x.TransportVehicleDestinations.Any(y => authorizedTransportDestinationIds.Contains(y.TransportDestinationId)));
            }

            if (transportDestinationIds != null && transportDestinationIds.Length > 0)
            {
                // The explicit destination filter is applied on top of the authorization filter. A
                // vehicle needs one matching destination for each filter, not all of the listed
                // ones.
                query = query.Where(x => x.TransportVehicleDestinations.Any(y => transportDestinationIds.Contains(y.TransportDestinationId)));
            }
            if (transportVehicleLicenseOwnerId.HasValue && transportVehicleLicenseOwnerId.Value > 0)
            {
                // The license owner filter applies only for a positive id.
                query = query.Where(x => x.TransportVehicleLicenseOwnerId == transportVehicleLicenseOwnerId.Value);

            }
            if (currentAccountId.HasValue && currentAccountId.Value > 0)
            {
                // This keeps vehicles that have at least one current-account link to the given
                // account id.
                query = query.Where(x => x.TransportVehicleCurrentAccounts.Any(a=>a.CurrentAccountId==currentAccountId));

            }
            // Results are ordered by company, then newest id first, so paging is deterministic
            // within each company.
            query = query.OrderBy(x => x.CompanyId).ThenByDescending(x => x.Id);


            // With the default page index 0 and a page size of int.MaxValue, callers get a single
            // page holding every match.
            return new PagedList<TransportVehicle>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Get TransportVehicle
        /// </summary>
        /// <param name="filter">Filter</param>
        public IQueryable<TransportVehicle> Get(Expression<Func<TransportVehicle, bool>> filter = null)
        {
            // With no filter, the whole table is returned, including deleted and inactive
            // vehicles. Nothing runs here, so the caller can keep composing the query.
            if (filter == null)
            {
                return _transportVehicleRepository.Table;
            }

            return _transportVehicleRepository.Table.Where(filter);
        }


        /// <summary>
        /// Imports the last month of fuel purchases for one plate from the company's
        /// sales-transaction API, then starts the second provider import for the same plate. It
        /// returns nothing. A missing company or API is reported only through the logger.
        /// </summary>
        public void GetLastMonthFuelPurchaseByPlateNumber(string vehiclePlateNumber)
        {
            // The company is found by the uppercased friendly name of a fixed enum member, and
            // only the first match is used.
            string companyFriendlyName = Core.Domain.Companies.Companies.MelritorBilisim.GetFriendlyName().ToUpper();
            var company = _companyService.GetAllCompanies(companyName: companyFriendlyName).FirstOrDefault();
            if (company != null)
            {
                // API settings are matched by name after trimming and lowercasing, so "
                // Live_CustomerSalesTransaction " also matches. The IsDeleted flag is not checked
                // for this API.
                var customerSalesTransactionApi =
                    company.CompanyApis.FirstOrDefault(x => x.ApiName.Trim().ToLower() == "live_customersalestransaction");
                if (customerSalesTransactionApi != null)
                {
                    // The start is one calendar month before the local time now. It serves both as
                    // the order-date cutoff and as the remote query's start date.
                    DateTime StartTime = DateTime.Now.AddMonths(-1);
                    Dictionary<string, List<TransportVehiclePlateModel>> transportVehicleDictionary =
                        new Dictionary<string, List<TransportVehiclePlateModel>>();
                    // Orders dated after the start that contain this plate are flattened into all
                    // of their order vehicles. The list can therefore include other vehicles from
                    // the same orders, and the next step picks the one with this plate. The plate
                    // is compared exactly as passed in.
                    List<TransportOrderVehicle> transportOrderVehicles = _transportOrderService.Get(filter: x =>
                            x.TransportOrderDate > StartTime &&
                            x.TransportOrderVehicles.Any(a => a.TransportVehicle.VehiclePlateNumber == vehiclePlateNumber))
                        .SelectMany(x => x.TransportOrderVehicles)
                        .ToList();
                    // If no recent order contains the plate, the dictionary stays empty, the loop
                    // below does nothing, and no remote call is made.
                    if (transportOrderVehicles != null && transportOrderVehicles.Count > 0)
                    {
                        // Only the first order vehicle with this plate is used, so at most one
                        // vehicle id is tracked for the plate.
                        TransportOrderVehicle currentVehicle = transportOrderVehicles.FirstOrDefault(a =>
                            a.TransportVehicle.VehiclePlateNumber == vehiclePlateNumber);
                        if (currentVehicle != null)
                        {
                            // The dictionary key is the vehicle's stored plate, not the argument.
                            // This key is what is sent to the remote query and to the
                            // duplicate-date lookup.
                            string id = currentVehicle.TransportVehicle.VehiclePlateNumber;
                            int _vehicleId = currentVehicle.TransportVehicle.Id;
                            // A missing entry date becomes DateTime.MinValue, which leaves the
                            // ownership window without a lower bound.
                            DateTime _entryDate = currentVehicle?.TransportVehicle?.VehicleEntryDate ?? DateTime.MinValue;
                            DateTime? _leaveDate = currentVehicle?.TransportVehicle?.VehicleLeaveDate ?? null;

                            // The dictionary is created fresh on each call, so it holds at most
                            // one key here.
                            if (!transportVehicleDictionary.ContainsKey(id))
                            {
                                transportVehicleDictionary.Add(id, new List<TransportVehiclePlateModel>());
                            }

                            // Each vehicle id appears at most once in a plate's window list.
                            if (!transportVehicleDictionary[id].Any(x => x.VehicleId == _vehicleId))
                            {
                                //_leaveDate = null ise bugüne kadar bu plaka ile sorgu ihtiyacı oluşmuş demektir ve çekilmemiş demektir. 
                                //O sebepten olacak ki entry date ile leave date arasında tarih kontrolü yapılıp filitreye uygun kayıtlar
                                //elde ediliyor. Bu durumda bugünkü tarihten 1yıl sonrasına aralık verip bu filitreye uygun kayıt kalmasını engelliyoruz.
                                var leaveDate = _leaveDate?.AddDays(1).AddSeconds(-1) ?? DateTime.Now.AddYears(1);
                                // A stored leave date is pushed forward by one day minus one
                                // second. A leave date at 00:00 becomes 23:59:59 of the same day,
                                // and one at 14:00 becomes 13:59:59 of the next day.
                                _leaveDate = leaveDate;
                                // The window is stored as entry date (exclusive) to leave date
                                // (inclusive). Remote transactions are assigned to the vehicle
                                // using this window further down.
                                transportVehicleDictionary[id].Add(new TransportVehiclePlateModel
                                {
                                    VehicleId = _vehicleId,
                                    EntryDate = _entryDate,
                                    LeaveDate = _leaveDate
                                });
                            }
                        }
                    }

                    // Collects the purchases built for one plate. It is saved and cleared after
                    // each plate.
                    var customerTransactionList = new List<FuelPurchase>();
                    var shellApi = EngineContext.Current.Resolve<TransportSettings>();
                    // The provider id comes from a case-insensitive match on a fixed provider name
                    // and is null if no provider matches. It scopes the duplicate-date lookup and
                    // is written into every created purchase.
                    var shellId = _fuelProviderService.Get(a => a.Name.ToLower() == "Shell".ToLower()).FirstOrDefault()?.Id;

                    foreach (string plateNumber in transportVehicleDictionary.Keys)
                    {
                        // The query carries the API's stored customer code, credentials and
                        // branch, with a window from the start to now. The plate is left-padded
                        // with '0' to eight characters, so "34AB12" is sent as "0034AB12", while
                        // plates of eight or more characters are sent unchanged.
                        var customerSalesTransactionDataQuery = new ShellSalesTransactionQueryData()
                        {
                            CustomerCode = customerSalesTransactionApi.ApiCustomerCode,
                            UserId = customerSalesTransactionApi.ApiUserId,
                            Password = customerSalesTransactionApi.ApiPassword,
                            BranchCode = customerSalesTransactionApi.ApiBranchCode,
                            StartDate = StartTime,
                            EndDate = DateTime.Now,
                            PlateCode = plateNumber.PadLeft(8, '0')
                        };

                        // The fluent chain must run in this order: build a POST request to the API
                        // host, wrap the query in a SOAP envelope, send it, then read the parsed
                        // response.
                        var customerSalesTransaction = _customerSalesTransactionService
                            .CreateHttpRequest(customerSalesTransactionApi.Host, Core.Utilities.HttpRequest.HttpMethods.POST)
                            .CreateSoapEnvelope(customerSalesTransactionDataQuery)
                            .Send()
                            .GetResponse();

                        // Nothing is looked up or saved when the response reports zero
                        // transactions.
                        if (customerSalesTransaction.CountOfSalesTransaction > 0)
                        {
                            // Dates already stored for this plate and provider since the start are
                            // fetched once per plate. Each remote transaction is then checked
                            // against them in memory.
                            var existingTransactionDates = _fuelPurchaseService.GetExistingTransactionDates(plateNumber, StartTime, shellId);

                            if (transportVehicleDictionary.ContainsKey(plateNumber))
                            {
                                // Each remote transaction goes through the date check and then the
                                // window check before an entity is built.
                                foreach (var _shellTransaction in customerSalesTransaction.ListOfSalesTransaction)
                                {
                                    // A transaction is skipped when its exact date value is
                                    // already stored.
                                    if (!existingTransactionDates.Contains(_shellTransaction.Transaction_date))
                                    {
                                        // Keeps windows with EntryDate < transaction date <=
                                        // LeaveDate. The later OrderBy re-sorts by leave date, and
                                        // because LINQ sorts are stable, ties keep the descending
                                        // entry-date order. A transaction exactly at the entry
                                        // date is excluded, and one at the adjusted leave time of
                                        // 23:59:59 is included.
                                        TransportVehiclePlateModel transportVehicleItem = transportVehicleDictionary[plateNumber]
                                                    .OrderByDescending(x => x.EntryDate)
                                                    .OrderBy(x => x.LeaveDate)
                                                    .Where(x => x.EntryDate < _shellTransaction.Transaction_date && _shellTransaction.Transaction_date <= x.LeaveDate)
                                                    .FirstOrDefault();
                                        // Transactions that fall outside every window for the
                                        // plate are dropped without logging.
                                        if (transportVehicleItem != null)
                                        {
                                            // If no provider matched by name, the shellId passed
                                            // here is null, and CreateFuelPurchaseEntity throws
                                            // when it reads the value.
                                            var customerTransaction = CreateFuelPurchaseEntity(_shellTransaction, transportVehicleItem.VehicleId, shellId);
                                            customerTransactionList.Add(customerTransaction);
                                        }
                                    }
                                }
                            }
                            // Saving happens once per plate, and that save runs its own duplicate
                            // check by vehicle and date. Clearing the list afterwards keeps
                            // purchases from being carried over to the next plate.
                            SaveFuelPurchaseEntity(customerTransactionList);
                            customerTransactionList.Clear();
                        }
                    }
                }
                else
                {
                    // The log message comes from a localized format resource, with the API name as
                    // its argument. The second provider import below still runs.
                    _logger.Error(string.Format(_localizationService.GetResource("Web.CompanyApi.NotFoundWithName"),
                        "live_customersalestransaction"));
                }

                //PetrolOfisi
                var poApi = company.CompanyApis.FirstOrDefault(x => x.ApiName.Trim().ToLower() == "live_petrolofisiapi" && !x.IsDeleted);
                // The second import runs whenever the company was found, regardless of the first
                // API. This API lookup also requires the settings row not to be deleted.
                if (poApi != null)
                {
                    // The second import looks back 30 days rather than one calendar month, so its
                    // window can differ slightly from the first import's.
                    var startTime = DateTime.Now.AddDays(-30);
                    // The result of this call is passed to the next call as its exclusion
                    // argument, so the two calls must run in this order.
                    var notIn = _petrolOfisiService.GetPurchaseDetail(startTime);

                    // This import is narrowed to the plate exactly as passed to the method, not to
                    // the stored plate used by the first import.
                    _petrolOfisiService.SendDbForPoPurchasesDetail(startTime, notIn, plate: vehiclePlateNumber);
                }
                else
                {
                    _logger.Error(string.Format(_localizationService.GetResource("Web.CompanyApi.NotFoundWithName"),
                        "live_petrolofisiapi"));
                }
            }
            else
            {
                // When the company is not found, this is logged and neither import runs.
                _logger.Error(string.Format(_localizationService.GetResource("Web.Companies.NotFoundWithName"),
                    companyFriendlyName));
            }

        }

        /// <summary>
        /// Drops incoming purchases that match an existing purchase on both vehicle id and
        /// transaction date, then inserts the rest in one call. An empty input still results in one
        /// insert call, with an empty list.
        /// </summary>
        private void SaveFuelPurchaseEntity(IList<FuelPurchase> entity)
        {
            // Each incoming purchase runs its own FirstOrDefault against this full purchase
            // source, unfiltered by provider.
            var oldPurchases = _fuelPurchaseService.Get();
            IList<FuelPurchase> srvPurchases = new List<FuelPurchase>();

            foreach (var _fuelPurchase in entity)
            {
                // Incoming purchases are checked only against already stored ones, not against
                // each other within the same batch.
                if (oldPurchases.FirstOrDefault(x =>
                        x.TransportVehicleId == _fuelPurchase.TransportVehicleId &&
                        x.TransactionDate == _fuelPurchase.TransactionDate) == null)
                {
                    srvPurchases.Add(_fuelPurchase);
                }
            }
            // Everything that passed the check is inserted in one call.
            _fuelPurchaseService.InsertFuelPurchase(srvPurchases);
        }

        /// <summary>
        /// Maps one remote transaction field by field onto a new, non-deleted purchase entity for
        /// the given vehicle. Reading fuelProviderId.Value throws InvalidOperationException when
        /// the id is null.
        /// </summary>
        private FuelPurchase CreateFuelPurchaseEntity(ShellSalesTransactionInfo shellTransaction, int transportVehicleId, int? fuelProviderId)
        {
            // The remote reference number is converted to a string. The card number is stored as
            // the device number, and the retail outlet fields become the station code, name and
            // province.
            var fuelPurchaseEntity = new FuelPurchase()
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
                CreatedByUserId = 1 //SABİT KULLANICI EKLENDİ
            };

            return fuelPurchaseEntity;
        }
        #endregion

        #region TransportVehicleTillType

        /// <summary>
        /// Get TransportVehicleTillType
        /// </summary>
        /// <param name="filter">Filter</param>
        public IQueryable<TransportVehicleTillType> GetTransportVehicleTillTypes(Expression<Func<TransportVehicleTillType, bool>> filter = null)
        {
            // With no filter, the whole till-type table is returned, including deleted and
            // inactive rows. The query is not executed here.
            if (filter != null)
            {
                return _transportVehicleTillTypeRepository.Table.Where(filter);
            }

            return _transportVehicleTillTypeRepository.Table;
        }

        /// <summary>
        /// Inserts TransportVehicleTillType
        /// </summary>
        /// <param name="transportVehicleTillType">TransportVehicleTillType</param>
        public void InsertTransportVehicleTillType(TransportVehicleTillType transportVehicleTillType)
        {
            if (transportVehicleTillType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleTillType));
            }

            // Unlike vehicles, lookup types get no date stamp on insert and raise no entity
            // events. Only the till-type cache prefix is cleared.
            _transportVehicleTillTypeRepository.Insert(transportVehicleTillType);

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_TILL_TYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the TransportVehicleTillType
        /// </summary>
        /// <param name="transportVehicleTillType">TransportVehicleTillType</param>
        public void UpdateTransportVehicleTillType(TransportVehicleTillType transportVehicleTillType)
        {
            if (transportVehicleTillType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleTillType));
            }

            // Updates stamp RecordUpdateDate with local time before writing.
            transportVehicleTillType.RecordUpdateDate = DateTime.Now;

            _transportVehicleTillTypeRepository.Update(transportVehicleTillType);

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_TILL_TYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes a TransportVehicleTillType 
        /// </summary>
        /// <param name="transportVehicleTillType">TransportVehicleTillType</param>	
        public void DeleteTransportVehicleTillType(TransportVehicleTillType transportVehicleTillType, bool isHardDelete = false)
        {
            if (transportVehicleTillType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleTillType));
            }

            // A soft delete marks the record deleted and inactive and keeps the row. A hard delete
            // removes the row. The cache is cleared on both paths, and neither path raises an
            // event.
            if (!isHardDelete)
            {
                transportVehicleTillType.IsDeleted = true;
                transportVehicleTillType.IsActive = false;
                _transportVehicleTillTypeRepository.Update(transportVehicleTillType);
            }
            else
            {
                _transportVehicleTillTypeRepository.Delete(transportVehicleTillType);
            }

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_TILL_TYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a TransportVehicleTillType
        /// </summary>
        /// <param name="transportVehicleTillTypeId">TransportVehicleTillType Id</param>
        /// <returns>TransportVehicleTillType</returns>
        public TransportVehicleTillType GetTransportVehicleTillTypeById(int transportVehicleTillTypeId)
        {
            // Zero and negative ids return null without touching the cache.
            if (transportVehicleTillTypeId <= 0)
            {
                return null;
            }

            // Id 3 gives the key "TMS.TransportVehicleTillType.id-3". The repository is read only
            // when the key has no entry, and any till-type insert, update or delete clears it.
            string key = string.Format(TRANSPORT_VEHICLE_TILL_TYPE_BY_ID_KEY, transportVehicleTillTypeId);
            return _cacheManager.Get(key, () =>
            {
                return _transportVehicleTillTypeRepository.GetById(transportVehicleTillTypeId);
            });
        }

        /// <summary>
        /// Gets all TransportVehicleTillTypes
        /// </summary>
        /// <param name="tillType">TransportVehicleTillType Name</param>
        /// <param name="showDeleted">Is Show Deleted</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportVehicleTillTypes</returns>
        public IPagedList<TransportVehicleTillType> GetAllTransportVehicleTillTypes(string tillType = null,
            bool showActive = true, bool showDeleted = false, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // With the defaults, this returns active, non-deleted till types. A non-blank name
            // adds a substring filter.
            var query = _transportVehicleTillTypeRepository.Table;

            if (showActive)
            {
                query = query.Where(x => x.IsActive);
            }

            if (!showDeleted)
            {
                query = query.Where(x => x.IsDeleted == false);
            }

            if (!string.IsNullOrWhiteSpace(tillType))
                query = query.Where(x => x.TillType.Contains(tillType));

            // Results are ordered by name, then by added date, so two entries with the same name
            // list the older one first.
            query = query.OrderBy(x => x.TillType).ThenBy(x => x.RecordAddedDate);

            return new PagedList<TransportVehicleTillType>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets all TransportVehicleTillTypes
        /// </summary>
        /// <param name="query">Query</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportVehicleTillTypes</returns>
        public IPagedList<TransportVehicleTillType> GetAllTransportVehicleTillTypes(IQueryable<TransportVehicleTillType> query, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // This overload pages a caller-built query as-is, with no active or deleted filtering.
            // OrderBy on Id becomes the primary order, so any ordering already on the query is
            // superseded.
            return new PagedList<TransportVehicleTillType>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        #endregion

        #region TransportVehicleClimateType

        /// <summary>
        /// Get TransportVehicleClimateType
        /// </summary>
        /// <param name="filter">Filter</param>
        public IQueryable<TransportVehicleClimateType> GetTransportVehicleClimateTypes(Expression<Func<TransportVehicleClimateType, bool>> filter = null)
        {
            // With no filter, every climate type is returned, including deleted and inactive ones.
            if (filter != null)
            {
                return _transportVehicleClimateTypeRepository.Table.Where(filter);
            }

            return _transportVehicleClimateTypeRepository.Table;
        }

        /// <summary>
        /// Inserts TransportVehicleClimateType
        /// </summary>
        /// <param name="transportVehicleClimateType">TransportVehicleClimateType</param>
        public void InsertTransportVehicleClimateType(TransportVehicleClimateType transportVehicleClimateType)
        {
            if (transportVehicleClimateType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleClimateType));
            }

            // The insert clears only the climate-type prefix and raises no event.
            _transportVehicleClimateTypeRepository.Insert(transportVehicleClimateType);

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_CLIMATE_TYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the TransportVehicleClimateType
        /// </summary>
        /// <param name="transportVehicleClimateType">TransportVehicleClimateType</param>
        public void UpdateTransportVehicleClimateType(TransportVehicleClimateType transportVehicleClimateType)
        {
            if (transportVehicleClimateType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleClimateType));
            }

            // Only the update timestamp is set here. Any other field changes come from the caller.
            transportVehicleClimateType.RecordUpdateDate = DateTime.Now;

            _transportVehicleClimateTypeRepository.Update(transportVehicleClimateType);

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_CLIMATE_TYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes a TransportVehicleClimateType 
        /// </summary>
        /// <param name="transportVehicleClimateType">TransportVehicleClimateType</param>	
        public void DeleteTransportVehicleClimateType(TransportVehicleClimateType transportVehicleClimateType, bool isHardDelete = false)
        {
            if (transportVehicleClimateType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleClimateType));
            }

            // Soft and hard deletes behave as they do for till types. Only the climate-type cache
            // prefix is cleared afterwards.
            if (!isHardDelete)
            {
                transportVehicleClimateType.IsDeleted = true;
                transportVehicleClimateType.IsActive = false;
                _transportVehicleClimateTypeRepository.Update(transportVehicleClimateType);
            }
            else
            {
                _transportVehicleClimateTypeRepository.Delete(transportVehicleClimateType);
            }

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_CLIMATE_TYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a TransportVehicleClimateType
        /// </summary>
        /// <param name="transportVehicleClimateTypeId">TransportVehicleClimateType Id</param>
        /// <returns>TransportVehicleClimateType</returns>
        public TransportVehicleClimateType GetTransportVehicleClimateTypeById(int transportVehicleClimateTypeId)
        {
            // Non-positive ids short-circuit to null.
            if (transportVehicleClimateTypeId <= 0)
            {
                return null;
            }

            // Id 9 gives the key "TMS.TransportVehicleClimateType.id-9". A cached entry is served
            // until a climate-type change clears the prefix.
            string key = string.Format(TRANSPORT_VEHICLE_CLIMATE_TYPE_BY_ID_KEY, transportVehicleClimateTypeId);
            return _cacheManager.Get(key, () =>
            {
                return _transportVehicleClimateTypeRepository.GetById(transportVehicleClimateTypeId);
            });
        }

        /// <summary>
        /// Gets all TransportVehicleClimateTypes
        /// </summary>
        /// <param name="climateType">TransportVehicleClimateType Name</param>
        /// <param name="showDeleted">Is Show Deleted</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportVehicleClimateTypes</returns>
        public IPagedList<TransportVehicleClimateType> GetAllTransportVehicleClimateTypes(string climateType = null,
            bool showActive = true, bool showDeleted = false, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // The defaults return active, non-deleted climate types. An optional name substring
            // filter is applied, and results are ordered by name, then by added date.
            var query = _transportVehicleClimateTypeRepository.Table;

            if (showActive)
            {
                query = query.Where(x => x.IsActive);
            }

            if (!showDeleted)
            {
                query = query.Where(x => x.IsDeleted == false);
            }

            if (!string.IsNullOrWhiteSpace(climateType))
                query = query.Where(x => x.ClimateType.Contains(climateType));

            query = query.OrderBy(x => x.ClimateType).ThenBy(x => x.RecordAddedDate);

            return new PagedList<TransportVehicleClimateType>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets all TransportVehicleClimateTypes
        /// </summary>
        /// <param name="query">Query</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportVehicleClimateTypes</returns>
        public IPagedList<TransportVehicleClimateType> GetAllTransportVehicleClimateTypes(IQueryable<TransportVehicleClimateType> query, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // The caller's query is paged ordered by Id only, with no active or deleted filtering
            // added.
            return new PagedList<TransportVehicleClimateType>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        #endregion

        #region TransportVehicleLiftType

        /// <summary>
        /// Get TransportVehicleLiftType
        /// </summary>
        /// <param name="filter">Filter</param>
        public IQueryable<TransportVehicleLiftType> GetTransportVehicleLiftTypes(Expression<Func<TransportVehicleLiftType, bool>> filter = null)
        {
            // With no filter, every lift type is returned, including deleted and inactive ones.
            if (filter != null)
            {
                return _transportVehicleLiftTypeRepository.Table.Where(filter);
            }

            return _transportVehicleLiftTypeRepository.Table;
        }

        /// <summary>
        /// Inserts TransportVehicleLiftType
        /// </summary>
        /// <param name="transportVehicleLiftType">TransportVehicleLiftType</param>
        public void InsertTransportVehicleLiftType(TransportVehicleLiftType transportVehicleLiftType)
        {
            if (transportVehicleLiftType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleLiftType));
            }

            // The insert clears only the lift-type cache prefix and raises no event.
            _transportVehicleLiftTypeRepository.Insert(transportVehicleLiftType);

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_LIFT_TYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the TransportVehicleLiftType
        /// </summary>
        /// <param name="transportVehicleLiftType">TransportVehicleLiftType</param>
        public void UpdateTransportVehicleLiftType(TransportVehicleLiftType transportVehicleLiftType)
        {
            if (transportVehicleLiftType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleLiftType));
            }

            // Updates stamp RecordUpdateDate before the repository write.
            transportVehicleLiftType.RecordUpdateDate = DateTime.Now;

            _transportVehicleLiftTypeRepository.Update(transportVehicleLiftType);

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_LIFT_TYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes a TransportVehicleLiftType 
        /// </summary>
        /// <param name="transportVehicleLiftType">TransportVehicleLiftType</param>	
        public void DeleteTransportVehicleLiftType(TransportVehicleLiftType transportVehicleLiftType, bool isHardDelete = false)
        {
            if (transportVehicleLiftType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleLiftType));
            }

            // A soft delete sets both IsDeleted and IsActive, so default listings hide the record
            // on either flag.
            if (!isHardDelete)
            {
                transportVehicleLiftType.IsDeleted = true;
                transportVehicleLiftType.IsActive = false;
                _transportVehicleLiftTypeRepository.Update(transportVehicleLiftType);
            }
            else
            {
                _transportVehicleLiftTypeRepository.Delete(transportVehicleLiftType);
            }

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_LIFT_TYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a TransportVehicleLiftType
        /// </summary>
        /// <param name="transportVehicleLiftTypeId">TransportVehicleLiftType Id</param>
        /// <returns>TransportVehicleLiftType</returns>
        public TransportVehicleLiftType GetTransportVehicleLiftTypeById(int transportVehicleLiftTypeId)
        {
            // Zero and negative ids return null without a cache lookup.
            if (transportVehicleLiftTypeId <= 0)
            {
                return null;
            }

            // Id 5 gives the key "TMS.TransportVehicleLiftType.id-5". It is cleared by any
            // lift-type insert, update or delete.
            string key = string.Format(TRANSPORT_VEHICLE_LIFT_TYPE_BY_ID_KEY, transportVehicleLiftTypeId);
            return _cacheManager.Get(key, () =>
            {
                return _transportVehicleLiftTypeRepository.GetById(transportVehicleLiftTypeId);
            });
        }

        /// <summary>
        /// Gets all TransportVehicleLiftTypes
        /// </summary>
        /// <param name="liftType">TransportVehicleLiftType Name</param>
        /// <param name="showDeleted">Is Show Deleted</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportVehicleLiftTypes</returns>
        public IPagedList<TransportVehicleLiftType> GetAllTransportVehicleLiftTypes(string liftType = null,
            bool showActive = true, bool showDeleted = false, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // The defaults return active, non-deleted lift types. A non-blank name narrows the
            // result by substring, and results are ordered by name, then by added date.
            var query = _transportVehicleLiftTypeRepository.Table;

            if (showActive)
            {
                query = query.Where(x => x.IsActive);
            }

            if (!showDeleted)
            {
                query = query.Where(x => x.IsDeleted == false);
            }

            if (!string.IsNullOrWhiteSpace(liftType))
                query = query.Where(x => x.LiftType.Contains(liftType));

            query = query.OrderBy(x => x.LiftType).ThenBy(x => x.RecordAddedDate);

            return new PagedList<TransportVehicleLiftType>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets all TransportVehicleLiftTypes
        /// </summary>
        /// <param name="query">Query</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportVehicleLiftTypes</returns>
        public IPagedList<TransportVehicleLiftType> GetAllTransportVehicleLiftTypes(IQueryable<TransportVehicleLiftType> query, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // This overload applies no filters of its own, only ordering by Id and paging.
            return new PagedList<TransportVehicleLiftType>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        #endregion

        #region TransportVehicleInsuranceCompany

        /// <summary>
        /// Get TransportVehicleInsuranceCompany
        /// </summary>
        /// <param name="filter">Filter</param>
        public IQueryable<TransportVehicleInsuranceCompany> GetTransportVehicleInsuranceCompanies(Expression<Func<TransportVehicleInsuranceCompany, bool>> filter = null)
        {
            // With no filter, every insurance company is returned, including deleted and inactive
            // ones.
            if (filter != null)
            {
                return _transportVehicleInsuranceCompanyRepository.Table.Where(filter);
            }

            return _transportVehicleInsuranceCompanyRepository.Table;
        }

        /// <summary>
        /// Inserts TransportVehicleInsuranceCompany
        /// </summary>
        /// <param name="transportVehicleInsuranceCompany">TransportVehicleInsuranceCompany</param>
        public void InsertTransportVehicleInsuranceCompany(TransportVehicleInsuranceCompany transportVehicleInsuranceCompany)
        {
            if (transportVehicleInsuranceCompany == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleInsuranceCompany));
            }

            // The insert clears only the insurance-company cache prefix and raises no event.
            _transportVehicleInsuranceCompanyRepository.Insert(transportVehicleInsuranceCompany);

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_INSURANCE_COMPANY_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the TransportVehicleInsuranceCompany
        /// </summary>
        /// <param name="transportVehicleInsuranceCompany">TransportVehicleInsuranceCompany</param>
        public void UpdateTransportVehicleInsuranceCompany(TransportVehicleInsuranceCompany transportVehicleInsuranceCompany)
        {
            if (transportVehicleInsuranceCompany == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleInsuranceCompany));
            }

            // The update stamps local time into RecordUpdateDate before writing.
            transportVehicleInsuranceCompany.RecordUpdateDate = DateTime.Now;

            _transportVehicleInsuranceCompanyRepository.Update(transportVehicleInsuranceCompany);

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_INSURANCE_COMPANY_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes a TransportVehicleInsuranceCompany 
        /// </summary>
        /// <param name="transportVehicleInsuranceCompany">TransportVehicleInsuranceCompany</param>	
        public void DeleteTransportVehicleInsuranceCompany(TransportVehicleInsuranceCompany transportVehicleInsuranceCompany, bool isHardDelete = false)
        {
            if (transportVehicleInsuranceCompany == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleInsuranceCompany));
            }

            // A soft delete keeps the row, marked deleted and inactive. A hard delete removes it.
            // The cache is cleared either way.
            if (!isHardDelete)
            {
                transportVehicleInsuranceCompany.IsDeleted = true;
                transportVehicleInsuranceCompany.IsActive = false;
                _transportVehicleInsuranceCompanyRepository.Update(transportVehicleInsuranceCompany);
            }
            else
            {
                _transportVehicleInsuranceCompanyRepository.Delete(transportVehicleInsuranceCompany);
            }

            _cacheManager.RemoveByPattern(TRANSPORT_VEHICLE_INSURANCE_COMPANY_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a TransportVehicleInsuranceCompany
        /// </summary>
        /// <param name="transportVehicleInsuranceCompanyId">TransportVehicleInsuranceCompany Id</param>
        /// <returns>TransportVehicleInsuranceCompany</returns>
        public TransportVehicleInsuranceCompany GetTransportVehicleInsuranceCompanyById(int transportVehicleInsuranceCompanyId)
        {
            // Non-positive ids return null immediately.
            if (transportVehicleInsuranceCompanyId <= 0)
            {
                return null;
            }

            // Id 12 gives the key "TMS.TransportVehicleInsuranceCompany.id-12". It is reloaded
            // from the repository after any insurance-company change clears the prefix.
            string key = string.Format(TRANSPORT_VEHICLE_INSURANCE_COMPANY_BY_ID_KEY, transportVehicleInsuranceCompanyId);
            return _cacheManager.Get(key, () =>
            {
                return _transportVehicleInsuranceCompanyRepository.GetById(transportVehicleInsuranceCompanyId);
            });
        }

        /// <summary>
        /// Gets all TransportVehicleInsuranceCompanies
        /// </summary>
        /// <param name="insuranceCompanyName">TransportVehicleInsuranceCompany Name</param>
        /// <param name="showDeleted">Is Show Deleted</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportVehicleInsuranceCompanies</returns>
        public IPagedList<TransportVehicleInsuranceCompany> GetAllTransportVehicleInsuranceCompanies(string insuranceCompanyName = null,
            bool showActive = true, bool showDeleted = false, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // The defaults return active, non-deleted insurance companies. A name substring filter
            // is applied when the name is given, and results are ordered by name, then by added
            // date.
            var query = _transportVehicleInsuranceCompanyRepository.Table;

            if (showActive)
            {
                query = query.Where(x => x.IsActive);
            }

            if (!showDeleted)
            {
                query = query.Where(x => x.IsDeleted == false);
            }

            if (!string.IsNullOrWhiteSpace(insuranceCompanyName))
                query = query.Where(x => x.InsuranceCompanyName.Contains(insuranceCompanyName));

            query = query.OrderBy(x => x.InsuranceCompanyName).ThenBy(x => x.RecordAddedDate);

            return new PagedList<TransportVehicleInsuranceCompany>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets all TransportVehicleInsuranceCompanies
        /// </summary>
        /// <param name="query">Query</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportVehicleInsuranceCompanies</returns>
        public IPagedList<TransportVehicleInsuranceCompany> GetAllTransportVehicleInsuranceCompanies(IQueryable<TransportVehicleInsuranceCompany> query, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // The caller's query is paged in Id order, with no active or deleted filtering added
            // here.
            return new PagedList<TransportVehicleInsuranceCompany>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        #endregion

        #endregion
    }
}
