/*
 * Builds the drop-down lists and sub-models for the transport order screens, and records owned
 * vehicles against orders. Every list goes through ToSelectList, which puts an empty-valued head
 * entry first and marks one item as selected. Vehicles, drivers, templates and route destinations
 * are limited to the company id of the signed-in user from the work context.
 * PrepareTransportOrderModel is the main entry point: it fills the request data first, then the
 * vehicle and attachment sub-models, and then calls LoadTransportOrderCreateModel, which reads
 * that request data. InsertTransportOrderVehicleHelper is the only method that writes data; all
 * the others only read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Waybills;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Services.Vehicles;
using CaldeTec.Services.Waybills;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Fills the select lists and sub-models of the transport order screens and assigns owned
    /// vehicles to new orders. Vehicles, drivers and trailers are those of the signed-in user's
    /// company.
    /// </summary>
    public class TransportOrderModelFactory : ITransportOrderModelFactory
    {
        #region Fields

        private readonly ITransportOrderService _transportOrderService;
        private readonly ITransportOrderVehicleService _transportOrderVehicleService;
        private readonly ITransportOrderVehicleRouteService _transportOrderVehicleRouteService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITrailerService _trailerService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransportDestinationTypeService _transportDestinationTypeService;
        private readonly IWaybillTypeService _waybillTypeService;
        private readonly IExpenseTypeService _expenseTypeService;
        private readonly ICompanyService _companyService;
        private readonly ICountryService _countryService;
        private readonly ICityTownService _cityTownService;
        private readonly ICurrencyService _currencyService;
        private readonly IUserService _userService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Holds the signed-in user, whose CompanyId limits most of the lists below and whose Id is
        /// stored as the assigner of inserted vehicles.
        /// </summary>
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the injected services as they are; none of the arguments are checked for null
        /// here.
        /// </summary>
        public TransportOrderModelFactory(ITransportOrderService transportOrderService,
            ITransportOrderVehicleService transportOrderVehicleService,
            ITransportOrderVehicleRouteService transportOrderVehicleRouteService,
            ITransportVehicleService transportVehicleService,
            ITransportVehicleTypeService transportVehicleTypeService,
            ITrailerService trailerService,
            ITransportDestinationService transportDestinationService,
            ITransportDestinationTypeService transportDestinationTypeService,
            IWaybillTypeService waybillTypeService,
            IExpenseTypeService expenseTypeService,
            ICompanyService companyService,
            ICountryService countryService,
            ICityTownService cityTownService,
            ICurrencyService currencyService,
            IUserService userService,
            ILocalizationService localizationService,
            IWorkContext workContext)
        {
            _transportOrderService = transportOrderService;
            _transportOrderVehicleService = transportOrderVehicleService;
            _transportOrderVehicleRouteService = transportOrderVehicleRouteService;
            _transportVehicleService = transportVehicleService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _trailerService = trailerService;
            _transportDestinationService = transportDestinationService;
            _transportDestinationTypeService = transportDestinationTypeService;
            _waybillTypeService = waybillTypeService;
            _expenseTypeService = expenseTypeService;
            _companyService = companyService;
            _countryService = countryService;
            _cityTownService = cityTownService;
            _currencyService = currencyService;
            _userService = userService;
            _localizationService = localizationService;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Select list of the items, headed by an entry with an empty value; the item whose id is
        /// selectedId is selected, else the head entry.
        /// </summary>
        protected virtual IList<SelectListItem> ToSelectList<T>(IEnumerable<T> items, Func<T, int> id, Func<T, string> text, int? selectedId, string headResourceKey = "Web.Common.Choose")
        {
            // The items are enumerated once into a list, and id is called twice for each item. An
            // item is selected only when selectedId has a value equal to its id: with ids 3 and 7
            // and selectedId 7, only the second item is selected. Duplicate ids would all be
            // marked as selected.
            var list = items.Select(x => new SelectListItem
            {
                Value = id(x).ToString(),
                Text = text(x),
                Selected = selectedId.HasValue && id(x) == selectedId.Value
            }).ToList();

            // The head entry is inserted after the items are built so that its Selected flag can
            // check them. It is selected only when no item matched, for example when selectedId is
            // null or points to an id that is not in the list.
            list.Insert(0, new SelectListItem
            {
                Value = string.Empty,
                Text = _localizationService.GetResource(headResourceKey),
                Selected = !list.Any(x => x.Selected)
            });

            return list;
        }

        /// <summary>
        /// Fills the vehicle, trailer, driver, currency and waybill type choices of a vehicle
        /// assignment of the order.
        /// </summary>
        protected virtual void PrepareVehicleLists(TransportOrderVehicleModel model, TransportOrder transportOrder)
        {
            // The vehicle list comes with no item preselected. Trailers are the company's trailers
            // requested with isInUse set to false, and model.TrailerId picks the selected one.
            model.AvailableTransportVehicles = GetAvailableTransportVehicles(transportOrder);
            model.AvailableTrailers = ToSelectList(_trailerService.GetTrailers(ownerCompanyId: _workContext.CurrentUser.CompanyId, isInUse: false), x => x.Id, x => x.PlateNumber, model.TrailerId);
            // Two separate calls build the two driver lists, so each list has its own
            // SelectListItem objects and its own Selected flags. Each call also queries the users
            // again.
            model.AvailableDriverUsers = GetAvailableDriverUsers();
            model.AvailableSecondDriverUsers = GetAvailableDriverUsers();
            // Currencies are not limited by company and have no preselected item, so the head
            // entry is selected.
            model.AvailableCurrencies = ToSelectList(_currencyService.GetAllCurrencies(), x => x.Id, x => x.CurrencyCode, null);
            model.AvailableWaybillTypes = GetAvailableWaybillTypes();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the status, waybill type and destination filters of the order list from the
        /// given choices.
        /// </summary>
        public virtual void PrepareTransportOrderListModel(TransportOrderListModel model, IList<TransportOrderStatus> transportOrderStatuses,
            IList<WaybillType> waybillTypes, IList<TransportDestination> authorizedTransportDestinations)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Filter lists use the "All" resource for the empty head entry instead of the default
            // "Choose".
            const string all = "Web.Common.All";
            // The choices come from the caller, and each one is matched against the model's
            // current search id, so the filter the user picked stays selected after a postback.
            model.AvailableTransportOrderStatuses = ToSelectList(transportOrderStatuses, x => x.Id, x => x.TransportOrderStatusDescription, model.SearchTransportOrderStatusId, all);
            model.AvailableWaybillTypes = ToSelectList(waybillTypes, x => x.Id, x => x.WaybillTypeName, model.SearchWaybillTypeId, all);
            model.AvailableAuthorizedDestinations = ToSelectList(authorizedTransportDestinations, x => x.Id, x => x.DestinationName, model.SearchAuthorizedTransportDestinationId, all);
        }

        /// <summary>
        /// Fills the order's request model, its vehicle assignments and the choices of the order
        /// form; the request is the given one, else the order's.
        /// </summary>
        public virtual void PrepareTransportOrderModel(TransportOrderModel model, TransportOrder transportOrder, TransportRequest transportRequest)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // A request passed in takes priority over the order's own request. When both are
            // missing, the request fields of the model are left as they were.
            transportRequest = transportRequest ?? (transportOrder != null ? transportOrder.TransportRequest : null);
            if (transportRequest != null)
            {
                model.TransportRequestId = transportRequest.Id;
                model.TransportRequestNumber = transportRequest.TransportRequestNumber;
                model.TransportRequestModel = transportRequest.ToModel<TransportRequest, TransportRequestModel>();
            }

            if (transportOrder != null)
            {
                // Assignments flagged IsDeleted are left out, so the order only shows its current
                // vehicles.
                model.TransportOrderVehiclesModels = transportOrder.TransportOrderVehicles
                    .Where(x => !x.IsDeleted)
                    .Select(x => x.ToModel<TransportOrderVehicle, TransportOrderVehicleModel>())
                    .ToList();

                // NewTransportOrderVehicleModel and NewTransportOrderAttachmentModel are
                // dereferenced without a null check, so the model must already contain both.
                model.NewTransportOrderVehicleModel.TransportOrderId = transportOrder.Id;
                model.NewTransportOrderVehicleModel.TransportOrderNumber = transportOrder.TransportOrderNumber;
                model.NewTransportOrderAttachmentModel.TransportOrderId = transportOrder.Id;
                // This must run after TransportOrderId is set on the line above, because the
                // attachment choices are loaded by that id.
                PrepareTransportOrderAttachmentModel(model.NewTransportOrderAttachmentModel);
            }

            // This also runs when transportOrder is null; the vehicle list is then requested with
            // a null vehicle type.
            PrepareTransportOrderVehicleModel(model.NewTransportOrderVehicleModel, transportOrder);
            // This must come after TransportRequestModel is set, because the vehicle count range
            // is based on its NumberOfTransportVehicle.
            LoadTransportOrderCreateModel(model);
        }

        /// <summary>
        /// Same as the three-argument form, with the order's own request.
        /// </summary>
        public virtual void PrepareTransportOrderModel(TransportOrderModel model, TransportOrder transportOrder)
        {
            PrepareTransportOrderModel(model, transportOrder, null);
        }

        /// <summary>
        /// Fills the vehicle, route stop and type choices of an order attachment.
        /// </summary>
        public virtual void PrepareTransportOrderAttachmentModel(TransportOrderAttachmentModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Each assignment text uses TransportVehicle.VehiclePlateNumber, so every assignment
            // returned must have its vehicle loaded.
            var orderVehicles = _transportOrderVehicleService.GetAllTransportOrderVehicles(transportOrderId: model.TransportOrderId);
            model.AvailableTransportOrderVehicles = ToSelectList(orderVehicles, x => x.Id, x => x.TransportVehicle.VehiclePlateNumber, model.TransportOrderVehicleId);

            var routes = _transportOrderVehicleRouteService.GetAllTransportOrderVehicleRoutes(transportOrderId: model.TransportOrderId);
            // Each route item reads "plate - destination name", built from the route's assignment
            // vehicle and its request destination.
            model.AvailableTransportOrderVehicleRoutes = ToSelectList(routes, x => x.Id,
                x => string.Format("{0} - {1}", x.TransportOrderVehicle.TransportVehicle.VehiclePlateNumber, x.TransportRequestDestination.TransportDestination.DestinationName),
                model.TransportOrderVehicleRouteId);

            // Every value of the enum is listed, with no head entry. The item whose int value
            // equals TransportOrderAttachmentTypeId is selected; if none matches, nothing is
            // selected.
            model.AvailableTransportOrderAttachmentTypes = Enum.GetValues(typeof(TransportOrderAttachmentType)).Cast<TransportOrderAttachmentType>()
                .Select(x => new SelectListItem
                {
                    Value = ((int)x).ToString(),
                    Text = x.GetLocalizedEnum(_localizationService, _workContext),
                    Selected = model.TransportOrderAttachmentTypeId == (int)x
                }).ToList();
        }

        /// <summary>
        /// Fills the choices of a vehicle assignment of the order.
        /// </summary>
        public virtual void PrepareTransportOrderVehicleModel(TransportOrderVehicleModel model, TransportOrder transportOrder)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            PrepareVehicleLists(model, transportOrder);
        }

        /// <summary>
        /// Fills the filters of the return load search: the company's vehicle assignments that
        /// plan a return load, and the country, city and town cascade.
        /// </summary>
        public virtual void PrepareFindReturnLoadListModel(FindReturnLoadListModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            const string all = "Web.Common.All";
            // Only assignments whose vehicle belongs to this company are shown, even though all
            // return-load assignments are fetched on the next line.
            var companyId = _workContext.CurrentUser.CompanyId;

            // Assignments are filtered by company in memory, after the service returns them.
            // Assignments with no vehicle are dropped, which also protects the plate lookup in the
            // text.
            var orderVehicles = _transportOrderVehicleService.GetAllTransportOrderVehicles(planReturnLoad: true)
                .Where(x => x.TransportVehicle != null && x.TransportVehicle.CompanyId == companyId);
            // Item text is "order number - plate", which tells apart two vehicles on the same
            // order.
            model.AvailableTransportOrderVehicles = ToSelectList(orderVehicles, x => x.Id,
                x => string.Format("{0} - {1}", x.TransportOrder.TransportOrderNumber, x.TransportVehicle.VehiclePlateNumber), model.SearchTransportOrderVehicleId, all);

            model.AvailableCountries = ToSelectList(_countryService.GetAllCountries(), x => x.Id, x => x.CountryName, model.SearchCountryId, all);
            // Cities are listed only when a country is chosen. Otherwise the list holds just the
            // "All" head entry, built from an empty list, so the cascade starts empty.
            model.AvailableCities = model.SearchCountryId.HasValue
                ? ToSelectList(_cityTownService.GetAllCities(model.SearchCountryId), x => x.Id, x => x.CityName, model.SearchCityId, all)
                : ToSelectList(new List<Core.Domain.Directory.City>(), x => x.Id, x => x.CityName, null, all);
            // Towns depend only on SearchCityId, not on the country. A city id kept from an
            // earlier search still loads its towns.
            model.AvailableTowns = model.SearchCityId.HasValue
                ? ToSelectList(_cityTownService.GetAllTowns(model.SearchCityId), x => x.Id, x => x.TownName, model.SearchTownId, all)
                : ToSelectList(new List<Core.Domain.Directory.Town>(), x => x.Id, x => x.TownName, null, all);
        }

        /// <summary>
        /// Assigns one of the company's own vehicles and its driver to the order.
        /// </summary>
        public virtual void InsertTransportOrderVehicleHelper(TransportOrder transportOrder, int transportVehicleId, int driverUserId)
        {
            if (transportOrder == null)
                throw new ArgumentNullException(nameof(transportOrder));

            // The assignment is stamped with the signed-in user as assigner and the local server
            // time (DateTime.Now) as the assigned date.
            var transportOrderVehicle = new TransportOrderVehicle
            {
                TransportOrderId = transportOrder.Id,
                TransportVehicleId = transportVehicleId,
                DriverUserId = driverUserId,
                VehicleAssignedByUserId = _workContext.CurrentUser.Id,
                VehicleAssignedDate = DateTime.Now,
                PlannedLoadingDate = transportOrder.TransportRequest != null && transportOrder.TransportRequest.PlannedLoadingDateTime.HasValue
                    ? transportOrder.TransportRequest.PlannedLoadingDateTime.Value
                    : DateTime.Now,
                IsDeleted = false
            };

            // The assignment is passed to the service as built here. The vehicle and driver ids
            // are not checked in this method.
            _transportOrderVehicleService.InsertTransportOrderVehicle(transportOrderVehicle);
        }

        /// <summary>
        /// Fills the choices of the new order form: vehicle counts up to the request's number of
        /// vehicles (at least 10), the company's templates, carriers, owned vehicles and drivers,
        /// route destinations and waybill types.
        /// </summary>
        public virtual void LoadTransportOrderCreateModel(TransportOrderModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            var companyId = _workContext.CurrentUser.CompanyId;

            // The range is at least 1–10. For example, a request asking for 14 vehicles gives
            // 1–14, while one asking for 3, or for null, gives 1–10, the same as when there is no
            // request model.
            var maxVehicleCount = Math.Max(10, model.TransportRequestModel != null ? model.TransportRequestModel.NumberOfTransportVehicle ?? 0 : 0);
            // This list has no head entry; the item equal to VehicleCount is selected, and none is
            // selected when VehicleCount is outside the range.
            model.AvailableVehicleCounts = Enumerable.Range(1, maxVehicleCount)
                .Select(x => new SelectListItem { Value = x.ToString(), Text = x.ToString(), Selected = model.VehicleCount == x })
                .ToList();

            // Template names are the distinct, non-blank TemplateName values of the company's
            // orders as contractor, sorted with the default string comparer. Each name is used as
            // both value and text, and there is no head entry.
            model.AvailableTemplates = _transportOrderService.GetAllTransportOrders(contractorCompanyId: companyId)
                .Where(x => !string.IsNullOrWhiteSpace(x.TemplateName))
                .Select(x => x.TemplateName)
                .Distinct()
                .OrderBy(x => x)
                .Select(x => new SelectListItem { Value = x, Text = x, Selected = model.TemplateName == x })
                .ToList();

            // Carriers are drawn from all companies, not only the user's company. Companies with
            // no category, or whose category is not a logistics carrier, are skipped.
            model.AvailableCarrierCompanies = ToSelectList(_companyService.GetAllCompanies()
                    .Where(x => x.CompanyCategory != null && x.CompanyCategory.IsLogisticsCarrier),
                x => x.Id, x => x.CompanyName, model.CarrierCompanyId);
            model.AvailableOwnedVehicles = ToSelectList(_transportVehicleService.GetAllTransportVehicles(companyId: companyId), x => x.Id, x => x.VehiclePlateNumber, model.OwnedVehicleId);
            model.AvailableDriverUsers = ToSelectList(_userService.GetAllUsers(companyId: companyId, isTruckDriver: true), x => x.Id, x => x.GetFullName(), model.OwnedVehicleDriverId);

            // Only the first destination type flagged as a route is used. If there is none, the
            // routes list holds only the head entry.
            var routeType = _transportDestinationTypeService.GetTransportDestinationTypes(isRoute: true).FirstOrDefault();
            var routes = routeType != null
                ? _transportDestinationService.GetAllTransportDestinations(companyId: companyId, transportDestinationTypeId: routeType.Id)
                : (IList<TransportDestination>)new List<TransportDestination>();
            model.AvailableTransportDestinationRoutes = ToSelectList(routes, x => x.Id, x => x.DestinationName, model.TransportDestinationRouteId);

            model.AvailableWaybillTypes = GetAvailableWaybillTypes();
        }

        /// <summary>
        /// Waybill types, the default one selected.
        /// </summary>
        public virtual IList<SelectListItem> GetAvailableWaybillTypes()
        {
            // Deleted waybill types are excluded by the predicate passed to the service.
            var waybillTypes = _waybillTypeService.GetAllWaybillTypes(x => !x.IsDeleted);
            // The first type flagged IsDefault is selected. With no default, the head entry is
            // selected instead.
            var defaultType = waybillTypes.FirstOrDefault(x => x.IsDefault);
            return ToSelectList(waybillTypes, x => x.Id, x => x.WaybillTypeName, defaultType != null ? defaultType.Id : (int?)null);
        }

        /// <summary>
        /// The company's vehicles; for an order whose request asks for a vehicle type, only the
        /// vehicles of that type.
        /// </summary>
        public virtual IList<SelectListItem> GetAvailableTransportVehicles(TransportOrder transportOrder)
        {
            // The vehicle type filter is null when there is no order, or when the order has no
            // request; otherwise it is the request's TransportVehicleTypeId, which may itself be
            // null.
            var vehicleTypeId = transportOrder != null && transportOrder.TransportRequest != null ? transportOrder.TransportRequest.TransportVehicleTypeId : null;
            var vehicles = _transportVehicleService.GetAllTransportVehicles(companyId: _workContext.CurrentUser.CompanyId, transportVehicleTypeId: vehicleTypeId);
            // No vehicle is preselected, so the head entry is always selected here.
            return ToSelectList(vehicles, x => x.Id, x => x.VehiclePlateNumber, null);
        }

        /// <summary>
        /// The company's truck drivers.
        /// </summary>
        public virtual IList<SelectListItem> GetAvailableDriverUsers()
        {
            // Only the company's users flagged as truck drivers are listed, with full names as
            // text and none preselected.
            var drivers = _userService.GetAllUsers(companyId: _workContext.CurrentUser.CompanyId, isTruckDriver: true);
            return ToSelectList(drivers, x => x.Id, x => x.GetFullName(), null);
        }

        /// <summary>
        /// Fills the filters of the standard expense list: loading (parent) and other
        /// destinations, vehicle types and expense types.
        /// </summary>
        public virtual void PrepareTransportOrderStandartExpenseModel(TransportOrderStandartExpenseListModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            const string all = "Web.Common.All";
            // The company's destinations are fetched once and used for both the parent list and
            // the full list.
            var destinations = _transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId);

            // The parent list is the loading-destination subset of the same destinations.
            model.AvailableParentTransportDestinations = ToSelectList(destinations.Where(x => x.IsLoadingDestination), x => x.Id, x => x.DestinationName, model.SearchParentTransportDestinationId, all);
            model.AvailableTransportDestinations = ToSelectList(destinations, x => x.Id, x => x.DestinationName, model.SearchTransportDestinationId, all);
            // Vehicle types and expense types are not limited by company.
            model.AvailableTransportVehicleTypes = ToSelectList(_transportVehicleTypeService.GetAllTransportVehicleTypes(), x => x.Id, x => x.VehicleTypeDescription, model.SearchTransportVehicleTypeId, all);
            model.AvailableExpenseTypes = ToSelectList(_expenseTypeService.GetExpenseTypes(), x => x.Id, x => x.ExpenseTypeName, model.SearchExpenseTypeId, all);
        }

        /// <summary>
        /// Prepares the order for the vehicle insert modal: its request model and the choices of
        /// a new vehicle assignment.
        /// </summary>
        public virtual void PrepareTransportOrderModelForInsertModal(TransportOrderModel model, TransportOrder transportOrder)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Unlike PrepareTransportOrderModel, this loads neither the existing assignments nor
            // the create-form choices; it only fills the request model and the new-vehicle
            // sub-model.
            if (transportOrder != null && transportOrder.TransportRequest != null)
                model.TransportRequestModel = transportOrder.TransportRequest.ToModel<TransportRequest, TransportRequestModel>();

            if (transportOrder != null)
            {
                // NewTransportOrderVehicleModel must already exist on the model, because it is
                // written to without a null check.
                model.NewTransportOrderVehicleModel.TransportOrderId = transportOrder.Id;
                model.NewTransportOrderVehicleModel.TransportOrderNumber = transportOrder.TransportOrderNumber;
            }

            // This runs even without an order, so the modal still gets its vehicle, trailer,
            // driver, currency and waybill choices.
            PrepareTransportOrderVehicleModel(model.NewTransportOrderVehicleModel, transportOrder);
        }

        #endregion
    }
}
