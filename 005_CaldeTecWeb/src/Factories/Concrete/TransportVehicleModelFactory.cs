/*
 * Builds the drop-down lists and display texts for the vehicle screens: the vehicle list and form,
 * return load plans, and daily out-of-service days. Every list goes through ToSelectList, which
 * puts an empty-valued head entry first and selects either the matching item or the head entry.
 * Data tied to a company is limited to the signed-in user's company, and loading destinations also
 * depend on the user's role through GetLoadingDestinations. Return-load choices come from
 * GetCompanyTransportOrderVehicles, so the plan list and the plan form offer the same orders.
 * These methods only read data; none of them write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Services.Vehicles;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Fills the select lists and display texts of the vehicle screens: the vehicle list and
    /// form, the return load plans and the daily out-of-service days. Lists are limited to the
    /// signed-in user's company where the data belongs to a company.
    /// </summary>
    public class TransportVehicleModelFactory : ITransportVehicleModelFactory
    {
        #region Fields

        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportVehicleStatusService _transportVehicleStatusService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;
        private readonly ITransportVehicleClassService _transportVehicleClassService;
        private readonly ITransportVehicleFuelTypeService _transportVehicleFuelTypeService;
        private readonly ITransportVehicleLicenseOwnerService _transportVehicleLicenseOwnerService;
        private readonly ITransportVehicleOwnershipTypeService _transportVehicleOwnershipTypeService;
        private readonly ITransportVehicleTollTypeService _transportVehicleTollTypeService;
        private readonly IVehicleOwnershipService _vehicleOwnershipService;
        private readonly IVehicleService _vehicleService;
        private readonly ITrailerService _trailerService;
        private readonly ICurrentAccountService _currentAccountService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly ITransportOrderVehicleService _transportOrderVehicleService;
        private readonly IUserService _userService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Holds the signed-in user; their CompanyId and manager roles decide which vehicles,
        /// drivers, trailers and destinations appear.
        /// </summary>
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the injected services as they are; none of the arguments are checked for null.
        /// </summary>
        public TransportVehicleModelFactory(ITransportVehicleService transportVehicleService,
            ITransportVehicleTypeService transportVehicleTypeService,
            ITransportVehicleStatusService transportVehicleStatusService,
            ITransportVehicleCategoryService transportVehicleCategoryService,
            ITransportVehicleClassService transportVehicleClassService,
            ITransportVehicleFuelTypeService transportVehicleFuelTypeService,
            ITransportVehicleLicenseOwnerService transportVehicleLicenseOwnerService,
            ITransportVehicleOwnershipTypeService transportVehicleOwnershipTypeService,
            ITransportVehicleTollTypeService transportVehicleTollTypeService,
            IVehicleOwnershipService vehicleOwnershipService,
            IVehicleService vehicleService,
            ITrailerService trailerService,
            ICurrentAccountService currentAccountService,
            ITransportDestinationService transportDestinationService,
            ITransportOrderService transportOrderService,
            ITransportOrderVehicleService transportOrderVehicleService,
            IUserService userService,
            ILocalizationService localizationService,
            IWorkContext workContext)
        {
            _transportVehicleService = transportVehicleService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportVehicleStatusService = transportVehicleStatusService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
            _transportVehicleClassService = transportVehicleClassService;
            _transportVehicleFuelTypeService = transportVehicleFuelTypeService;
            _transportVehicleLicenseOwnerService = transportVehicleLicenseOwnerService;
            _transportVehicleOwnershipTypeService = transportVehicleOwnershipTypeService;
            _transportVehicleTollTypeService = transportVehicleTollTypeService;
            _vehicleOwnershipService = vehicleOwnershipService;
            _vehicleService = vehicleService;
            _trailerService = trailerService;
            _currentAccountService = currentAccountService;
            _transportDestinationService = transportDestinationService;
            _transportOrderService = transportOrderService;
            _transportOrderVehicleService = transportOrderVehicleService;
            _userService = userService;
            _localizationService = localizationService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Select list of the items, headed by an entry with an empty value ("All" on search
        /// forms, "Choose" on edit forms); the item whose id is selectedId is selected, else the
        /// head entry.
        /// </summary>
        protected virtual IList<SelectListItem> ToSelectList<T>(IEnumerable<T> items, Func<T, int> id, Func<T, string> text, int? selectedId, string headResourceKey = "Web.Common.Choose")
        {
            // Each item is selected only when selectedId has a value equal to its id. For example,
            // ids 2, 5 and 9 with selectedId 5 select only the middle item, while a null
            // selectedId selects none of them. Duplicate ids would all be selected.
            var list = items.Select(x => new SelectListItem
            {
                Value = id(x).ToString(),
                Text = text(x),
                Selected = selectedId.HasValue && id(x) == selectedId.Value
            }).ToList();

            // The head entry is added last at index 0 so that it can check the built items; it is
            // selected only when none of them is.
            list.Insert(0, new SelectListItem
            {
                Value = string.Empty,
                Text = _localizationService.GetResource(headResourceKey),
                Selected = !list.Any(x => x.Selected)
            });

            return list;
        }

        /// <summary>
        /// Loading destinations the user may work with: the authorized ones for warehouse and
        /// region managers, the company's loading destinations for everybody else.
        /// </summary>
        protected virtual IList<Core.Domain.TransportDestinations.TransportDestination> GetLoadingDestinations()
        {
            // Warehouse and region managers get their authorized destinations, filtered in memory
            // to non-deleted loading destinations. All other users get the company's loading
            // destinations from the service. Both branches return a new list.
            var user = _workContext.CurrentUser;
            if (user.IsWarehouseManager() || user.IsRegionManager())
                return user.AuthorizedTransportDestinations.Where(x => x.IsLoadingDestination && !x.IsDeleted).ToList();

            return _transportDestinationService.GetAllTransportDestinations(companyId: user.CompanyId, isLoadingDestination: true).ToList();
        }

        /// <summary>
        /// Order assignments of the company's vehicles that plan a return load.
        /// </summary>
        protected virtual IList<Core.Domain.TransportOrders.TransportOrderVehicle> GetCompanyTransportOrderVehicles()
        {
            // All return-load assignments are fetched, then filtered in memory to those whose
            // vehicle belongs to the company. Assignments with no vehicle are dropped, which the
            // plate lookups in the callers rely on.
            var companyId = _workContext.CurrentUser.CompanyId;
            return _transportOrderVehicleService.GetAllTransportOrderVehicles(planReturnLoad: true)
                .Where(x => x.TransportVehicle != null && x.TransportVehicle.CompanyId == companyId)
                .ToList();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the filters of the vehicle list.
        /// </summary>
        public virtual void PrepareTransportVehicleListModel(TransportVehicleListModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Filter lists use the "All" resource for the empty head entry.
            const string all = "Web.Common.All";
            var companyId = _workContext.CurrentUser.CompanyId;

            // Each filter keeps the model's current search id selected. Drivers are limited to the
            // company, while vehicle types, statuses, license owners and current accounts are not.
            model.AvailableDrivers = ToSelectList(_userService.GetAllUsers(companyId: companyId, isTruckDriver: true), x => x.Id, x => x.GetFullName(), model.SearchDriverUserId, all);
            model.AvailableTransportVehicleTypes = ToSelectList(_transportVehicleTypeService.GetAllTransportVehicleTypes(), x => x.Id, x => x.VehicleTypeDescription, model.SearchTransportVehicleTypeId, all);
            model.AvailableTransportVehicleStatuses = ToSelectList(_transportVehicleStatusService.GetTransportVehicleStatuses(), x => x.Id, x => x.TransportVehicleStatusName, model.SearchTransportVehicleStatusId, all);
            // Which loading destinations appear depends on the user's role, as decided in
            // GetLoadingDestinations.
            model.AvailableLoadingTransportDestinations = ToSelectList(GetLoadingDestinations(), x => x.Id, x => x.DestinationName, model.SearchLoadingTransportDestinationId, all);
            model.AvailableTransportVehicleLicenseOwners = ToSelectList(_transportVehicleLicenseOwnerService.GetTransportVehicleLicenseOwners(), x => x.Id, x => x.LicenseOwnerName, model.SearchTransportVehicleLicenseOwnerId, all);
            model.AvailableCurrentAccounts = ToSelectList(_currentAccountService.GetAllCurrentAccounts(), x => x.Id, x => x.Name, model.SearchCurrentAccountId, all);
        }

        /// <summary>
        /// Fills the select lists of the vehicle form. Brand models are listed only for the chosen
        /// brand.
        /// </summary>
        public virtual void PrepareTransportVehicleModel(TransportVehicleModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            var companyId = _workContext.CurrentUser.CompanyId;

            // Edit-form lists use the default "Choose" head entry, with the model's saved ids as
            // the selected items.
            model.AvailableDrivers = ToSelectList(_userService.GetAllUsers(companyId: companyId, isTruckDriver: true), x => x.Id, x => x.GetFullName(), model.DriverUserId);
            model.AvailableTransportVehicleTypes = ToSelectList(_transportVehicleTypeService.GetAllTransportVehicleTypes(), x => x.Id, x => x.VehicleTypeDescription, model.TransportVehicleTypeId);
            // Box types are requested for the model's TransportVehicleTypeId, so they follow the
            // chosen vehicle type, which may be null.
            model.AvailableTransportVehicleBoxTypes = ToSelectList(_transportVehicleTypeService.GetAllTransportVehicleBoxTypes(transportVehicleTypeId: model.TransportVehicleTypeId), x => x.Id, x => x.BoxType, model.TransportVehicleBoxTypeId);
            model.AvailableOwnershipTypes = ToSelectList(_vehicleOwnershipService.GetVehicleOwnerships(), x => x.Id, x => x.VehicleOwnershipType, model.VehicleOwnershipId);
            model.AvailableTransportVehicleStatuses = ToSelectList(_transportVehicleStatusService.GetTransportVehicleStatuses(), x => x.Id, x => x.TransportVehicleStatusName, model.TransportVehicleStatusId);
            // The registered warehouse is picked from the role-dependent loading destinations,
            // with SelectedRegisteredWarehouseId selected.
            model.AvailableTransportDestinations = ToSelectList(GetLoadingDestinations(), x => x.Id, x => x.DestinationName, model.SelectedRegisteredWarehouseId);
            // Item text is "code (description)".
            model.AvailableTransportVehicleCategories = ToSelectList(_transportVehicleCategoryService.GetAllTranportVehicleCategories(), x => x.Id, x => string.Format("{0} ({1})", x.CategoryCode, x.CategoryDescription), model.TransportVehicleCategoryId);
            model.AvailableTransportVehicleFuelTypes = ToSelectList(_transportVehicleFuelTypeService.GetTransportVehicleFuelTypes(), x => x.Id, x => x.FuelName, model.TransportVehicleFuelTypeId);
            model.AvailableTransportVehicleClasses = ToSelectList(_transportVehicleClassService.GetTransportVehicleClasses(), x => x.Id, x => x.VehicleClassName, model.TransportVehicleClassId);
            model.AvailableTollTypes = ToSelectList(_transportVehicleTollTypeService.GetAllTransportVehicleTollTypes(), x => x.Id, x => x.TollTypeName, model.TollTypeId);

            // Ownership types are fetched once and reused for three lists. Each ToSelectList call
            // builds new items, so the chassis, air conditioning and lift selections do not
            // interfere with each other.
            var ownershipTypes = _transportVehicleOwnershipTypeService.GetAllTransportVehicleOwnershipTypes();
            model.AvailableChassisOwnershipTypes = ToSelectList(ownershipTypes, x => x.Id, x => x.OwnershipTypeName, model.ChassisOwnershipTypeId);
            model.AvailableAirConOwnershipTypes = ToSelectList(ownershipTypes, x => x.Id, x => x.OwnershipTypeName, model.AirConOwnershipTypeId);
            model.AvailableLiftOwnershipTypes = ToSelectList(ownershipTypes, x => x.Id, x => x.OwnershipTypeName, model.LiftOwnershipTypeId);

            // License owners are fetched once and reused for five lists, each with its own
            // selected id.
            var licenseOwners = _transportVehicleLicenseOwnerService.GetTransportVehicleLicenseOwners();
            model.AvailableTransportVehicleLicenseOwners = ToSelectList(licenseOwners, x => x.Id, x => x.LicenseOwnerName, model.TransportVehicleLicenseOwnerId);
            model.AvailableTrafficInsuranceLicenceOwners = ToSelectList(licenseOwners, x => x.Id, x => x.LicenseOwnerName, model.TrafficInsuranceLicenceOwnerId);
            model.AvailableInsuranceLicenceOwners = ToSelectList(licenseOwners, x => x.Id, x => x.LicenseOwnerName, model.InsuranceLicenceOwnerId);
            model.AvailableCommodityLicenceOwners = ToSelectList(licenseOwners, x => x.Id, x => x.LicenseOwnerName, model.CommodityLicenceOwnerId);
            model.AvailableVehicleInspectionLicenceOwners = ToSelectList(licenseOwners, x => x.Id, x => x.LicenseOwnerName, model.VehicleInspectionLicenceOwnerId);

            // Insurance companies are fetched once and reused for four lists.
            var insuranceCompanies = _transportVehicleService.GetAllTransportVehicleInsuranceCompanies();
            model.AvailableTrafficInsuranceCompanies = ToSelectList(insuranceCompanies, x => x.Id, x => x.InsuranceCompanyName, model.TrafficInsuranceCompanyId);
            model.AvailableInsuranceCompanies = ToSelectList(insuranceCompanies, x => x.Id, x => x.InsuranceCompanyName, model.InsuranceCompanyId);
            model.AvailableCommodityInsuranceCompanies = ToSelectList(insuranceCompanies, x => x.Id, x => x.InsuranceCompanyName, model.CommodityInsuranceCompanyId);
            model.AvailableVehicleInspectionInsuranceCompanies = ToSelectList(insuranceCompanies, x => x.Id, x => x.InsuranceCompanyName, model.VehicleInspectionInsuranceCompanyId);

            model.AvailableTransportVehicleTillTypes = ToSelectList(_transportVehicleService.GetAllTransportVehicleTillTypes(), x => x.Id, x => x.TillType, model.TransportVehicleTillTypeId);
            model.AvailableTransportVehicleClimateTypes = ToSelectList(_transportVehicleService.GetAllTransportVehicleClimateTypes(), x => x.Id, x => x.ClimateType, model.TransportVehicleClimateTypeId);
            model.AvailableTransportVehicleLiftTypes = ToSelectList(_transportVehicleService.GetAllTransportVehicleLiftTypes(), x => x.Id, x => x.LiftType, model.TransportVehicleLiftTypeId);

            model.AvailableVehicleBrands = ToSelectList(_vehicleService.GetAllVehicleBrands(), x => x.Id, x => x.BrandName, model.VehicleBrandId);
            // Brand models are loaded only for a chosen brand. Without one, the list holds only a
            // head entry whose resource key asks for a brand to be chosen first.
            model.AvailableVehicleBrandModels = model.VehicleBrandId.HasValue
                ? ToSelectList(_vehicleService.GetAllVehicleBrandModels(model.VehicleBrandId.Value), x => x.Id, x => x.ModelName, model.VehicleBrandModelId)
                : ToSelectList(new List<Core.Domain.Vehicles.VehicleBrandModel>(), x => x.Id, x => x.ModelName, null, "Web.Common.Choose.VehicleBrand");

            // The current account is preselected only when the model has a current account with an
            // Id greater than 0; otherwise the head entry is selected.
            model.AvailableCurrentAccounts = ToSelectList(_currentAccountService.GetAllCurrentAccounts(), x => x.Id, x => x.Name, model.CurrentAccountModel != null && model.CurrentAccountModel.Id > 0 ? model.CurrentAccountModel.Id : (int?)null);
            // All of the company's trailers are offered, including those in use, so a trailer
            // already linked to this vehicle can still be shown as selected.
            model.AvailableTrailers = ToSelectList(_trailerService.GetTrailers(ownerCompanyId: companyId), x => x.Id, x => x.PlateNumber, model.TrailerId);
        }

        /// <summary>
        /// Fills the filters of the return load plan list with the company's vehicles, their
        /// order assignments, orders and loading destinations.
        /// </summary>
        public virtual void PrepareTransportVehicleReturnLoadPlanListModel(TransportVehicleReturnLoadPlanListModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            const string all = "Web.Common.All";
            var companyId = _workContext.CurrentUser.CompanyId;

            // The company's return-load assignments are fetched once, and used both for the
            // assignment filter and for the order filters below.
            var plans = GetCompanyTransportOrderVehicles();
            model.AvailableTransportVehicles = ToSelectList(_transportVehicleService.GetAllTransportVehicles(companyId: companyId), x => x.Id, x => x.VehiclePlateNumber, model.SearchTransportVehicleId, all);
            // Item text is "order number - plate", which tells apart vehicles assigned to the same
            // order.
            model.AvailableTransportOrderVehicles = ToSelectList(plans, x => x.Id, x => string.Format("{0} - {1}", x.TransportOrder.TransportOrderNumber, x.TransportVehicle.VehiclePlateNumber), model.SearchTransportOrderVehicleId, all);

            // Orders are taken from those assignments, with repeats removed by the default
            // equality of the order type.
            var orders = plans.Select(x => x.TransportOrder).Distinct().ToList();
            model.AvailableCurrentTransportOrders = ToSelectList(orders, x => x.Id, x => x.TransportOrderNumber, model.SearchCurrentTransportOrderId, all);
            // The current and return order filters offer the same orders, each selected by its own
            // search id.
            model.AvailableReturnTransportOrders = ToSelectList(orders, x => x.Id, x => x.TransportOrderNumber, model.SearchReturnTransportOrderId, all);
            model.AvailableReturnTransportDestinations = ToSelectList(GetLoadingDestinations(), x => x.Id, x => x.DestinationName, model.SearchReturnTransportDestinationId, all);
        }

        /// <summary>
        /// Fills the display texts of a return load plan; for the form (not a list row) also the
        /// orders and destinations a return load can be planned from.
        /// </summary>
        public virtual void PrepareTransportVehicleReturnLoadPlanModel(TransportVehicleReturnLoadPlanModel model, bool isListing = false)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // The plate of the vehicle, or an empty string when no vehicle is found for the id.
            var vehicle = _transportVehicleService.GetTransportVehicleById(model.TransportVehicleId);
            model.TransportVehicleInfo = vehicle != null ? vehicle.VehiclePlateNumber : string.Empty;

            // When the assignment and its driver exist, the text is "plate - driver full name".
            // Otherwise it falls back to the vehicle text set just above, so that line must run
            // first.
            var orderVehicle = _transportOrderVehicleService.GetTransportOrderVehicleById(model.TransportOrderVehicleId);
            model.TransportOrderVehicleInfo = orderVehicle != null && orderVehicle.DriverUser != null
                ? string.Format("{0} - {1}", orderVehicle.TransportVehicle.VehiclePlateNumber, orderVehicle.DriverUser.GetFullName())
                : model.TransportVehicleInfo;

            // If no current order is found, its number and last unloading destination are left as
            // they were.
            var currentOrder = _transportOrderService.GetTransportOrderById(model.CurrentTransportOrderId);
            if (currentOrder != null)
            {
                model.CurrentTransportOrderNumber = currentOrder.TransportOrderNumber;
                // The last unloading stop is the non-deleted unloading destination with the
                // highest route sequence. For example, with unloading stops at sequences 2 and 3,
                // the one at 3 is used. An order with no request, or with no unloading stops,
                // gives an empty string.
                var lastUnloading = currentOrder.TransportRequest == null ? null : currentOrder.TransportRequest.TransportRequestDestinations
                    .Where(x => !x.IsDeleted && x.TransportRequestDestinationType.IsUnloadingDestination)
                    .OrderByDescending(x => x.TransportationRouteSequence)
                    .FirstOrDefault();
                model.CurrentTransportOrderLastUnloadingDestination = lastUnloading != null ? lastUnloading.TransportDestination.DestinationName : string.Empty;
            }

            // The return order and return destination are looked up only when their ids have a
            // value; otherwise their texts are empty strings.
            var returnOrder = model.ReturnTransportOrderId.HasValue ? _transportOrderService.GetTransportOrderById(model.ReturnTransportOrderId.Value) : null;
            model.ReturnTransportOrderNumber = returnOrder != null ? returnOrder.TransportOrderNumber : string.Empty;

            var returnDestination = model.ReturnTransportDestinationId.HasValue ? _transportDestinationService.GetTransportDestinationById(model.ReturnTransportDestinationId.Value) : null;
            model.ReturnTransportDestination = returnDestination != null ? returnDestination.DestinationName : string.Empty;

            // List rows only need the display texts, so the queries for the form's choices are
            // skipped.
            if (isListing)
                return;

            // The order being planned from is excluded, so it cannot be picked as its own return
            // order.
            var orders = GetCompanyTransportOrderVehicles()
                .Select(x => x.TransportOrder)
                .Where(x => x.Id != model.CurrentTransportOrderId)
                .Distinct()
                .ToList();
            model.AvailableReturnTransportOrders = ToSelectList(orders, x => x.Id, x => x.TransportOrderNumber, model.ReturnTransportOrderId);
            // Return destinations are the role-dependent loading destinations, with the model's
            // ReturnTransportDestinationId selected.
            model.AvailableReturnTransportDestinations = ToSelectList(GetLoadingDestinations(), x => x.Id, x => x.DestinationName, model.ReturnTransportDestinationId);
        }

        /// <summary>
        /// Fills the filters of the daily out-of-service list.
        /// </summary>
        public virtual void PrepareTransportVehicleDailyOutOfServiceListModel(TransportVehicleDailyOutOfServiceListModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            const string all = "Web.Common.All";
            var companyId = _workContext.CurrentUser.CompanyId;

            model.AvailableTransportVehicles = ToSelectList(_transportVehicleService.GetAllTransportVehicles(companyId: companyId), x => x.Id, x => x.VehiclePlateNumber, model.SearchTransportVehicleId, all);
            // Only statuses with isWorking set to false are offered, because these screens record
            // days a vehicle is out of service.
            model.AvailableTransportVehicleStatuses = ToSelectList(_transportVehicleStatusService.GetTransportVehicleStatuses(isWorking: false), x => x.Id, x => x.TransportVehicleStatusName, model.SearchTransportVehicleStatusId, all);
            // The destination filter follows the same role rules as the other screens, through
            // GetLoadingDestinations.
            model.AvailableTransportDestinations = ToSelectList(GetLoadingDestinations(), x => x.Id, x => x.DestinationName, model.SearchTransportDestinationId, all);
        }

        /// <summary>
        /// Fills the vehicle and (non-working) status choices of an out-of-service day, and the
        /// vehicle's display text.
        /// </summary>
        public virtual void PrepareTransportVehicleDailyOutOfServiceModel(TransportVehicleDailyOutOfServiceModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            var companyId = _workContext.CurrentUser.CompanyId;

            // Vehicles are limited to the company, with the model's TransportVehicleId selected.
            model.AvailableTransportVehicles = ToSelectList(_transportVehicleService.GetAllTransportVehicles(companyId: companyId), x => x.Id, x => x.VehiclePlateNumber, model.TransportVehicleId);
            model.AvailableTransportVehicleStatuses = ToSelectList(_transportVehicleStatusService.GetTransportVehicleStatuses(isWorking: false), x => x.Id, x => x.TransportVehicleStatusName, model.TransportVehicleStatusId);

            // The vehicle text is set only when a vehicle id is present. Otherwise
            // TransportVehicleInfo keeps its current value; for an unknown id it becomes an empty
            // string.
            if (model.TransportVehicleId.HasValue)
            {
                var vehicle = _transportVehicleService.GetTransportVehicleById(model.TransportVehicleId.Value);
                model.TransportVehicleInfo = vehicle != null ? vehicle.VehiclePlateNumber : string.Empty;
            }
        }

        #endregion
    }
}
