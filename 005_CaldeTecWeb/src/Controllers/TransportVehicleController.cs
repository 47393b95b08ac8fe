/*
 * Serves the transport vehicle screens of an ASP.NET MVC site: the list page, a paged JSON lookup
 * of vehicles, Telerik grid data, Excel exports and the create form. Most actions first check the
 * ManageTransportVehicles permission; Index and the JSON lookup do not. The grid action and the
 * Excel export filter vehicles the same way. They prepare the list model through the model
 * factory, then limit warehouse and region managers to the loading destinations that the factory
 * put in the model, unless one destination was picked. Dependencies arrive through the constructor
 * and are only read afterwards.
 */
using Autofac;
using Melritor.Observer;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Data;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.Common;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Fuel;
using CaldeTec.Services.Media;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Web.Framework.Controllers;
using FluentValidation;
using Telerik.Web.Mvc;
using System.IO;
using TelneRen;
using System.Transactions;
using System.Data.Entity;
using AutoMapper;
using CaldeTec.Services.Vehicles;
using CaldeTec.Services.ExportImport;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Services.Security;
using CaldeTec.Web.Validators.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportVehicleController : BaseSystemController
    {
        #region Constructors

        /// <summary>
        /// Each service and helper is set once in the constructor and is readonly, so an instance
        /// keeps the same dependencies for its whole life.
        /// </summary>
        private readonly IDbContext _dbContext;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ICompanyService _companyService;
        private readonly ITransportVehicleModelFactory _transportVehicleModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly ITransportOrderService _transportOrderService;
        private readonly IDocumentService _documentService;
        private readonly IImportManager _importManager;
        private readonly IUserMessageService _userMessageService;
        private readonly ITransportVehicleDestinationService _transportVehicleDestinationService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportOrderVehicleService _transportOrderVehicleService;
        private readonly ITransportVehicleDailyOutOfOrderService _transportVehicleDailyOutOfOrderService;
        private readonly ICurrentAccountService _currentAccountService;
        private readonly IExportManager _exportManager;
        private readonly IUserService _userService;
        private readonly IVehicleOwnershipService _vehicleOwnershipService;
        private readonly ITransportVehicleStatusService _transportVehicleStatusService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly IVehicleService _vehicleService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;
        private readonly ITransportVehicleLicenseOwnerService _transportVehicleLicenseOwnerService;
        private readonly ITransportVehicleFuelTypeService _transportVehicleFuelTypeService;
        private readonly ITransportVehicleOwnershipTypeService _transportVehicleOwnershipTypeService;
        private readonly ITransportVehicleTollTypeService _transportVehicleTollTypeService;
        private readonly ITransportVehicleClassService _transportVehicleClassService;
        private readonly ITrailerService _trailerService;
        private readonly ICityTownService _cityTownService;
        private readonly IFuelProviderService _fuelProviderService;
        private readonly ITransportOrderStatusService _transportOrderStatusService;
        private readonly GenericHelper<TransportVehicleDailyOutOfService> _ghTransportVehicleDailyOutOfService;

        /// <summary>
        /// Copies every argument into its matching field. Nothing is checked for null, so a null
        /// dependency only shows up when an action first calls it.
        /// </summary>
        public TransportVehicleController(IDbContext dbContext,
            ITransportVehicleService transportVehicleService, ICompanyService companyService, ITransportVehicleModelFactory transportVehicleModelFactory, IPermissionService permissionService,
            IUserActivityService userActivityService, ILocalizationService localizationService, IWorkContext workContext, ITransportOrderService transportOrderService, IDocumentService documentService,
            IImportManager importManager, IUserMessageService userMessageService, ITransportVehicleDestinationService transportVehicleDestinationService, ITransportVehicleTypeService transportVehicleTypeService,
            ITransportOrderVehicleService transportOrderVehicleService, ITransportVehicleDailyOutOfOrderService transportVehicleDailyOutOfOrderService, ICurrentAccountService currentAccountService, IExportManager exportManager,
            GenericHelper<TransportVehicleDailyOutOfService> ghTransportVehicleDailyOutOfService, IUserService userService, IVehicleOwnershipService vehicleOwnershipService, ITransportVehicleStatusService transportVehicleStatusService,
            ITransportDestinationService transportDestinationService, IVehicleService vehicleService, ITransportVehicleCategoryService transportVehicleCategoryService, ITransportVehicleLicenseOwnerService transportVehicleLicenseOwnerService,
            ITransportVehicleFuelTypeService transportVehicleFuelTypeService, ITransportVehicleOwnershipTypeService transportVehicleOwnershipTypeService, ITransportVehicleTollTypeService transportVehicleTollTypeService,
            ITransportVehicleClassService transportVehicleClassService, ITrailerService trailerService, ICityTownService cityTownService, IFuelProviderService fuelProviderService,
            ITransportOrderStatusService transportOrderStatusService)
        {
            _dbContext = dbContext;
            _transportVehicleService = transportVehicleService;
            _companyService = companyService;
            _transportVehicleModelFactory = transportVehicleModelFactory;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _workContext = workContext;
            _transportOrderService = transportOrderService;
            _documentService = documentService;
            _importManager = importManager;
            _userMessageService = userMessageService;
            _transportVehicleDestinationService = transportVehicleDestinationService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportOrderVehicleService = transportOrderVehicleService;
            _transportVehicleDailyOutOfOrderService = transportVehicleDailyOutOfOrderService;
            _currentAccountService = currentAccountService;
            _exportManager = exportManager;
            _ghTransportVehicleDailyOutOfService = ghTransportVehicleDailyOutOfService;
            _userService = userService;
            _vehicleOwnershipService = vehicleOwnershipService;
            _transportVehicleStatusService = transportVehicleStatusService;
            _transportDestinationService = transportDestinationService;
            _vehicleService = vehicleService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
            _transportVehicleLicenseOwnerService = transportVehicleLicenseOwnerService;
            _transportVehicleFuelTypeService = transportVehicleFuelTypeService;
            _transportVehicleOwnershipTypeService = transportVehicleOwnershipTypeService;
            _transportVehicleTollTypeService = transportVehicleTollTypeService;
            _transportVehicleClassService = transportVehicleClassService;
            _trailerService = trailerService;
            _cityTownService = cityTownService;
            _fuelProviderService = fuelProviderService;
            _transportOrderStatusService = transportOrderStatusService;
        }

        #endregion

        #region Transport Vehicles

        /// <summary>
        /// Redirects without a permission check; List does its own check.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Builds the list page's filter model. The two status dropdowns are filled here with
        /// string values that are posted back with the search form, and the factory then fills the
        /// remaining options.
        /// </summary>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
                return AccessDeniedView();

            var model = new TransportVehicleListModel();

            // Value "true" goes with the Active label and "false" with the All label.
            model.AvailableTransportVehicleActiveStatus = new List<SelectListItem>()
            {
                new SelectListItem(){Text = _localizationService.GetResource("Web.Common.Fields.Active"), Value = "true"},
                new SelectListItem(){Text = _localizationService.GetResource("Web.Common.All"), Value = "false"}
            };

            // Value "false" goes with the Silinmemişler resource key and "true" with All.
            model.AvailableTransportVehicleDeletedStatus = new List<SelectListItem>()
            {
                new SelectListItem(){Text = _localizationService.GetResource("Silinmemişler"), Value = "false"},
                new SelectListItem(){Text = _localizationService.GetResource("Web.Common.All"), Value = "true"}
            };

            // The grid action and the export call this same factory method again on the posted
            // model before they filter.
            _transportVehicleModelFactory.PrepareTransportVehicleListModel(model);

            return View(model);
        }

        /// <summary>
        /// Answers a searchable dropdown with up to 30 vehicles per page for the current user. It
        /// loads every match in one call (page size int.MaxValue), adds an All entry at the front,
        /// then pages in memory. Example: 75 vehicles plus the All entry give total 76; page 2
        /// skips 60 and returns the last 16 items. No permission check is made here.
        /// </summary>
        public JsonResult GetAllUserAuthorizedVehicles(int? selectedId, string query, int page = 0)
        {
            var _transportVehicles = _transportVehicleService
                .GetAllTransportVehicles(null, null, null, null, query, null, true, null, _workContext.CurrentUser, null, false, 0, int.MaxValue);

            // The placeholder has Id 0, and the key step below turns that into an empty id.
            // Choosing All therefore posts an empty value rather than 0. It also counts toward
            // total and is always the first item of page 0.
            _transportVehicles.Insert(0,
                new TransportVehicle()
                {
                    VehiclePlateNumber = _localizationService.GetResource("Web.Common.All"),
                    Id = 0
                });

            // The projection and paging are deferred LINQ, so they run when the JsonResult
            // serializes Data, not at this line.
            var groups = _transportVehicles
                .Select(m =>
                {
                    // Only positive ids become keys; the Id 0 placeholder gets an empty string.
                    var key = m.Id > 0 ? m.Id.ToString() : string.Empty;
                    // The text is four parts joined by single spaces: the plate, the current
                    // account with the latest EffectiveDate, the driver's full name, and a deleted
                    // marker. A missing part becomes an empty string but its separator stays. A
                    // plate with no account, no driver and no deletion ends in three trailing
                    // spaces.
                    var displayText = string.Format("{0} {1} {2} {3}",

                        m.VehiclePlateNumber,

                        m.TransportVehicleCurrentAccounts != null && m.TransportVehicleCurrentAccounts.Count > 0 ?
                        $" ( " +
                        $"{_localizationService.GetResource("Web.TransportVehicleClearanceBalance.Fields.CurrentAccount")} : " +
                        $"{m.TransportVehicleCurrentAccounts.OrderByDescending(a => a.EffectiveDate).FirstOrDefault()?.CurrentAccount.Name}" +
                        $" )"
                        : string.Empty,

                        m.DriverUser != null ?
                        $" ( " +
                        $"{_localizationService.GetResource("Web.Users.Fields.IsTruckDriver")} : " +
                        $"{m.DriverUser.GetFullName()}" +
                        $" )"
                        : string.Empty,

                        m.IsDeleted ?
                        $" ( " +
                        $"{_localizationService.GetResource("Web.Common.Fields.IsDeleted")}" +
                        $" )"
                        : ""
                        );

                    // total repeats the full count, placeholder included, on every item. Selected
                    // is true only when selectedId has a value equal to the vehicle's Id. A null
                    // selectedId selects nothing; 0 selects the All entry.
                    return new
                    {
                        id = key,
                        text = displayText,
                        Selected = m.Id == selectedId,
                        total = _transportVehicles.Count
                    };
                })
                .Skip(page * 30).Take(30);

            // AllowGet is required because MVC refuses to return JSON to GET requests by default.
            return new JsonResult { Data = groups, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Telerik custom binding passes paging in GridCommand, so the query below fetches only the
        /// requested page instead of letting the grid page the full set.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleList(GridCommand command, TransportVehicleListModel model)
        {
            // Returns the formatted no-access text as plain content rather than the access-denied
            // view, because this action answers grid requests.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportVehicles"));


            // Must run before the manager check below, which reads
            // AvailableLoadingTransportDestinations from the prepared model.
            _transportVehicleModelFactory.PrepareTransportVehicleListModel(model);
            // Left null for users who are neither warehouse nor region managers, so no destination
            // list is passed for them.
            int[] availableLoadingTransportDestinationIds = null;

            if (_workContext.CurrentUser.IsWarehouseManager(true) || _workContext.CurrentUser.IsRegionManager(true))
            {
                // Options with an empty value are dropped and the rest are parsed as ints. Values
                // "", "5", "9" give [5, 9]. With no options the result is an empty array, not
                // null, and Convert.ToInt32 throws on a non-numeric value.
                availableLoadingTransportDestinationIds = model.AvailableLoadingTransportDestinations
                    .Where(x => !string.IsNullOrEmpty(x.Value))
                    .Select(x => Convert.ToInt32(x.Value))
                    .ToArray();
            }

            // Results are always scoped to the current user's company. GridCommand.Page counts
            // from 1 and the service index from 0, so page 3 with size 20 becomes pageIndex 2. A
            // picked loading destination replaces the manager list: picking 12 sends [12] in place
            // of [5, 9].
            var transportVehciles = _transportVehicleService.GetAllTransportVehicles(_workContext.CurrentUser.CompanyId,
                driverUserId: model.SearchDriverUserId,
                transportVehicleTypeId: model.SearchTransportVehicleTypeId,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize,
                transportVehicleLicenseOwnerId: model.SearchTransportVehicleLicenseOwnerId,
                currentAccountId: model.SearchCurrentAccountId, vehiclePlateNumber: model.SearchVehiclePlateNumber, transportVehicleStatusId: model.SearchTransportVehicleStatusId, transportDestinationIds: model.SearchLoadingTransportDestinationId == null ? availableLoadingTransportDestinationIds : new int[] { model.SearchLoadingTransportDestinationId.Value });

            // Data holds only the current page, while Total carries the full match count from
            // TotalCount, which the grid needs to draw its pager.
            var gridModel = new GridModel<TransportVehicleModel>
            {
                Data = transportVehciles.Select(x => x.ToModel<TransportVehicle, TransportVehicleModel>()),
                Total = transportVehciles.TotalCount
            };

            // Uses Json's default behaviour, which allows POST only; that matches the HttpPost
            // attribute.
            return Json(gridModel);
        }

        /// <summary>
        /// Shares the List action name, and the attributes list the three export form names that
        /// pick this method. The detayli and exportExcelTemplate flags are bound through
        /// ParameterBasedOnFormName. ValidateInput(false) turns off ASP.NET request validation for
        /// this post.
        /// </summary>
        [HttpPost]
        [ActionName("List")]
        [ParameterBasedOnFormName("exportExcelTemplate", "exportExcelTemplate")]
        [ParameterBasedOnFormName("detayli-excel", "detayli")]
        [FormValueRequired("exportexcel-all", "detayli-excel", "exportExcelTemplate")]
        [ValidateInput(false)]
        public ActionResult ExportExcelAll(TransportVehicleListModel model, bool detayli, bool exportExcelTemplate)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
                return AccessDeniedView();

            // The template download returns before any vehicle query, so filters and manager
            // limits do not apply to it.
            if (exportExcelTemplate)
            {
                var template = _exportManager.ExportVehiclesTemplateToXlsx();
                return File(template, MimeTypeMap.GetMimeType(".xlsx"), "VehiclesTemplate.xlsx");
            }

            // These are the same manager restriction and filters as the grid, so the export
            // matches what the user has filtered. As in the grid, the model is prepared first, so
            // AvailableLoadingTransportDestinations holds the manager's own loading points and not
            // posted values.
            _transportVehicleModelFactory.PrepareTransportVehicleListModel(model);
            int[] availableLoadingTransportDestinationIds = null;

            if (_workContext.CurrentUser.IsWarehouseManager(true) || _workContext.CurrentUser.IsRegionManager(true))
            {
                availableLoadingTransportDestinationIds = model.AvailableLoadingTransportDestinations
                    .Where(x => !string.IsNullOrEmpty(x.Value))
                    .Select(x => Convert.ToInt32(x.Value))
                    .ToArray();
            }

            // Same filters as the grid, but pageIndex 0 with int.MaxValue returns every matching
            // vehicle instead of the grid's current page.
            var transportVehciles = _transportVehicleService.GetAllTransportVehicles(_workContext.CurrentUser.CompanyId,
                driverUserId: model.SearchDriverUserId,
                transportVehicleTypeId: model.SearchTransportVehicleTypeId,
                pageIndex: 0,
                pageSize: int.MaxValue,
                transportVehicleLicenseOwnerId: model.SearchTransportVehicleLicenseOwnerId,
                currentAccountId: model.SearchCurrentAccountId, vehiclePlateNumber: model.SearchVehiclePlateNumber, transportVehicleStatusId: model.SearchTransportVehicleStatusId, transportDestinationIds: model.SearchLoadingTransportDestinationId == null ? availableLoadingTransportDestinationIds : new int[] { model.SearchLoadingTransportDestinationId.Value });

            // The detailed export loads lookup lists and passes them to the exporter along with
            // the vehicles.
            if (detayli)
            {
                // Only truck drivers are requested; showActiveUsers is passed as null.
                var users = _userService.GetAllUsers(isTruckDriver: true, showActiveUsers: null);

                // pageSize int.MaxValue loads all current accounts in one page.
                var currentAccounts = _currentAccountService.GetAllCurrentAccounts(pageSize: int.MaxValue);

                // Only trailers with showActive true are requested.
                var trailers = _trailerService.GetTrailers(showActive: true);

                // The gender list is built from the Gender enum through ToSelectList, with
                // Gender.MAN as the value used to reach the extension.
                var genders = Gender.MAN.ToSelectList(false).ToList();
                // The till, climate, lift and insurance lookups all use the same predicate: not
                // deleted and active.
                var tillTypes = _transportVehicleService.GetTransportVehicleTillTypes(x => x.IsDeleted == false && x.IsActive == true).ToList();
                var climateTypes = _transportVehicleService.GetTransportVehicleClimateTypes(x => x.IsDeleted == false && x.IsActive == true).ToList();
                var liftTypes = _transportVehicleService.GetTransportVehicleLiftTypes(x => x.IsDeleted == false && x.IsActive == true).ToList();
                var insuranceCompanyTypes = _transportVehicleService.GetTransportVehicleInsuranceCompanies(x => x.IsDeleted == false && x.IsActive == true).ToList();
                // License owners are loaded with no filter.
                var licenseOwners = _transportVehicleLicenseOwnerService.GetTransportVehicleLicenseOwners().ToList();

                // Only the export and file step is guarded. Failures in the vehicle query or the
                // lookups above propagate from this action instead of being caught here.
                try
                {
                    var bytes = _exportManager.ExportDetailedTransportVehiclesToXlsx(transportVehciles, users, currentAccounts, trailers, genders, tillTypes, climateTypes, liftTypes, insuranceCompanyTypes, licenseOwners);
                    // The file name starts with DateTime.Now.ToShortDateString(), so its form
                    // follows the server's current culture.
                    return File(bytes, MimeTypeMap.GetMimeType(".xlsx"), DateTime.Now.ToShortDateString() + "_TransportVehiclesDetailed.xlsx");
                }
                catch (Exception ex)
                {
                    // On failure the user gets an error notification and returns to the list page
                    // instead of a file.
                    ErrorNotification(ex);
                    return RedirectToAction("List");
                }
            }
            else
            {
                try
                {
                    // The plain export receives only the filtered vehicles, with no lookup lists.
                    var xlsBytes = _exportManager.ExportTransportVehiclesToXlsx(transportVehciles);
                    return File(xlsBytes, MimeTypeMap.GetMimeType(".xlsx"), DateTime.Now.ToShortDateString() + "_TransportVehicles.xlsx");
                }
                catch (Exception ex)
                {
                    ErrorNotification(ex);
                    return RedirectToAction("List");
                }
            }
        }

        #endregion Transport Vehicles

        /// <summary>
        /// Shows the create form with an empty model that the factory prepares, guarded by the same
        /// permission as the list.
        /// </summary>
        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
                return AccessDeniedView();

            var model = new TransportVehicleModel();
            _transportVehicleModelFactory.PrepareTransportVehicleModel(model);

            return View(model);
        }
    }
}
