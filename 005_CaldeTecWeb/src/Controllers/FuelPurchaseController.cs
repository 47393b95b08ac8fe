/*
 * Handles fuel purchases tied to transport vehicles through a plain index view, a paged grid of
 * one vehicle's purchases, and an AJAX insert. Both data actions check ManageFuelPurchases first.
 * The insert checks that the referenced vehicle, fuel provider and city exist, in that order, and
 * answers every outcome as JSON with success and message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Services.Security;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Services.Fuel;
using CaldeTec.Services.Localization;
using CaldeTec.Core;
using CaldeTec.Web.Models.Fuel;
using CaldeTec.Web.Factories;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Directory;

namespace CaldeTec.Web.Controllers
{
    public class FuelPurchaseController : BaseSystemController
    {
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly IFuelPurchaseService _fuelPurchaseService;
        private readonly IFuelProviderService _fuelProviderService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly IWorkContext _workContext;
        private readonly ICityTownService _cityTownService;

        #region Constructors
        public FuelPurchaseController(IPermissionService permissionService,
            ILocalizationService localizationService,
            IFuelPurchaseService fuelPurchaseService,
            IFuelProviderService fuelProviderService,
            ITransportVehicleService transportVehicleService,
            IWorkContext workContext,
            ICityTownService cityTownService)
        {
            _permissionService = permissionService;
            _localizationService = localizationService;
            _fuelPurchaseService = fuelPurchaseService;
            _fuelProviderService = fuelProviderService;
            _transportVehicleService = transportVehicleService;
            _workContext = workContext;
            _cityTownService = cityTownService;
        }
        #endregion
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult FuelPurchaseListByVehicleId(GridCommand command, int transportVehicleId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPurchases))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageFuelPurchases"));

            // Builds the page from the vehicle-filtered, newest-first query. The grid's page
            // number minus one is the page index, so page 2 at PageSize 10 covers rows 11 to 20.
            var list = new PagedList<FuelPurchase>(_fuelPurchaseService.Get(x => x.TransportVehicleId == transportVehicleId).OrderByDescending(x => x.TransactionDate), command.Page - 1, command.PageSize);

            // Total is the full count of purchases for the vehicle, which the grid uses for
            // paging, while Data holds only this page mapped to models.
            var gridModel = new GridModel<FuelPurchaseModel>
            {
                Data = list.Select(x => x.ToModel<FuelPurchase, FuelPurchaseModel>()),
                Total = list.TotalCount
            };

            return Json(gridModel);
        }

        [HttpPost]
        public ActionResult InsertFuelPurchase(FuelPurchaseModel model)
        {
            // success stays false, and message names the reason on every early return; only a
            // completed insert sets success to true.
            var success = false;
            var message = string.Empty;

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPurchases))
            {
                message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageFuelPurchases");
                return Json(new { success, message });
            }

            // The checks run in the order vehicle, provider, city, and the first one that fails
            // decides the message. Nothing is inserted unless all three are found.
            var tv = _transportVehicleService.Get(x => x.Id == model.TransportVehicleId).FirstOrDefault();
            if (tv == null)
            {
                message = _localizationService.GetResource("Web.TransportVehicle.Errors.TransportVehicleNotFound");
                return Json(new { success, message });
            }

            var fc = _fuelProviderService.Get(x => x.Id == model.FuelProviderId).FirstOrDefault();
            if (fc == null)
            {
                message = _localizationService.GetResource("Web.FuelProviders.Errors.FuelProviderCompanyNotFound");
                return Json(new { success, message });
            }

            // StationProvinceId is looked up as a city. The entity stores that city's name, not
            // the id, in StationProvince.
            var city = _cityTownService.GetCityById(model.StationProvinceId);
            if (city == null)
            {
                message = _localizationService.GetResource("Web.Countries.Cities.NotFound");
                return Json(new { success, message });
            }

            var entity = model.ToEntity<FuelPurchaseModel, FuelPurchase>();
            entity.StationProvince = city.CityName;
            // The creator is taken from the current work context, not from the posted model.
            entity.CreatedByUserId = _workContext.CurrentUser.Id;
            _fuelPurchaseService.InsertFuelPurchase(entity);

            // On success the message is the literal OK, not a localized text.
            message = "OK";
            success = true;

            return Json(new { success, message });
        }
    }
}
