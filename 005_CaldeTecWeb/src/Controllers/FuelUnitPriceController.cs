/*
 * Serves the fuel unit price pages: a filtered, paged grid, edit and create forms, grid deletes
 * and an Excel export of every matching price. Every action except Index first checks the
 * ManageFuelPurchases permission. Page actions answer a failed check with the access-denied view,
 * while grid and export actions throw. Create and the edit post load or verify the related records
 * and save through IFuelUnitPriceService. They then write a localized activity-log entry and
 * redirect to Create or List, depending on which submit button was pressed. Create also refuses a
 * second live price for the same destination, provider and month.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using Melritor.Observer;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Fuel;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.ExportImport;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Fuel;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Each action works on FuelUnitPrice entities through the service and maps them to
    /// FuelUnitPriceModel with ToModel for views and grid JSON.
    /// </summary>
    public class FuelUnitPriceController : BaseSystemController
    {
        #region properties

        /// <summary>
        /// Injected once per controller and never reassigned; each action reads them but keeps no
        /// state between requests.
        /// </summary>
        private readonly IPermissionService _permissionService;
        private readonly IFuelUnitPriceModelFactory _fuelUnitPriceModelFactory;
        private readonly IFuelUnitPriceService _fuelUnitPriceService;
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly IFuelProviderService _fuelProviderService;
        private readonly IExportManager _exportManager;

        #endregion

        #region ctor

        public FuelUnitPriceController(IPermissionService permissionService,
                                       IFuelUnitPriceModelFactory fuelUnitPriceModelFactory,
                                       IFuelUnitPriceService fuelUnitPriceService,
                                       IWorkContext workContext,
                                       IUserActivityService userActivityService,
                                       ILocalizationService localizationService,
                                       ITransportDestinationService transportDestinationService,
                                       IFuelProviderService fuelProviderService,
                                       IExportManager exportManager) 
        {
            _permissionService = permissionService;
            _fuelUnitPriceModelFactory = fuelUnitPriceModelFactory;
            _fuelUnitPriceService = fuelUnitPriceService;
            _workContext = workContext;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _transportDestinationService = transportDestinationService;
            _fuelProviderService = fuelProviderService;
            _exportManager = exportManager;
        }

        #endregion



        public ActionResult Index()
        {
            // Index does no permission check of its own, because List, the action it redirects to,
            // performs it.
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPurchases))
            {
                return AccessDeniedView();
            }

            var model = new FuelUnitPriceListModel();
            _fuelUnitPriceModelFactory.PrepareFuelUnitPriceListModel(model);

            return View(model);
        }

        /// <summary>
        /// The Telerik grid posts here for each page with EnableCustomBinding, so paging is done by
        /// the service query rather than in memory, and the result is returned as JSON.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public virtual ActionResult FuelUnitPriceList(GridCommand command, FuelUnitPriceListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPurchases))
            {
                // Grid calls expect JSON rather than a page, so a failed check throws instead of
                // returning the access-denied view.
                throw new UnauthorizedAccessException("ManageFuelPurchases");
            }

            // GridCommand.Page counts from 1 and the service takes a zero-based page index. For
            // example, grid page 3 with a page size of 20 asks for index 2.
            var items = _fuelUnitPriceService.GetAllFuelUnitPrices(model.TransportDestinationId, model.FuelProviderId, false, command.Page - 1, command.PageSize);

            var gridModel = new GridModel<FuelUnitPriceModel>
            {
                Data = items.Select(x => x.ToModel<FuelUnitPrice, FuelUnitPriceModel>()),
                Total = items.TotalCount
            };

            return Json(gridModel);
        }


        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPurchases))
            {
                return AccessDeniedView();
            }

            // A missing id and a soft-deleted record are treated alike and both send the user back
            // to the list.
            var fuelUnitPrice = _fuelUnitPriceService.Get(x => x.Id == id).FirstOrDefault();

            if (fuelUnitPrice is null || fuelUnitPrice.IsDeleted)
            {
                return RedirectToAction("List");
            }

            var model = fuelUnitPrice.ToModel<FuelUnitPrice, FuelUnitPriceModel>();
            _fuelUnitPriceModelFactory.PrepareFuelUnitPriceModel(model);

            return View(model);

        }

        /// <summary>
        /// FormValueRequired selects this overload only when the "save" or "save-new" button posted
        /// the form. ParameterBasedOnFormName sets continueNew from the "save-new" button, which
        /// decides the redirect target after saving. ValidateInput(false) turns off ASP.NET request
        /// validation for this post.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Edit(FuelUnitPriceModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPurchases))
            {
                return AccessDeniedView();
            }

            // The entity is reloaded by model.Id, and only the five assigned fields below are
            // copied from the posted model. Creation fields stay as stored.
            var fuelUnitPrice = _fuelUnitPriceService.Get(x => x.Id == model.Id).FirstOrDefault();
            if (fuelUnitPrice is null || fuelUnitPrice.IsDeleted)
            {
                return RedirectToAction("List");
            }

            if (ModelState.IsValid)
            {
                fuelUnitPrice.TransportDestinationId = model.TransportDestinationId;
                fuelUnitPrice.FuelProviderId = model.FuelProviderId;
                fuelUnitPrice.UnitPrice = model.UnitPrice;
                fuelUnitPrice.PriceDate = model.PriceDate;
                fuelUnitPrice.UpdatedDate = DateTime.Now;
                // The editing user comes from the work context, not from the form.
                fuelUnitPrice.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                _fuelUnitPriceService.UpdateFuelUnitPrice(fuelUnitPrice);

                // The localized resource is passed with the destination id, provider id and price
                // as its arguments.
                _userActivityService.InsertActivity(SystemActivityLogTypes.FuelUnitPriceUpdate.SystemKeyword,
                                                    _localizationService.GetResource("ActivityLog.FuelUnitPrice.Update"), fuelUnitPrice.TransportDestinationId, fuelUnitPrice.FuelProviderId, fuelUnitPrice.UnitPrice);

                SuccessNotification("OK");

                return RedirectToAction(continueNew ? "Create" : "List");
            }

            // On validation failure the form is rebuilt from the stored entity, so the user's
            // posted changes are not shown again. Only the ModelState errors survive.
            var newModel = fuelUnitPrice.ToModel<FuelUnitPrice, FuelUnitPriceModel>();
            _fuelUnitPriceModelFactory.PrepareFuelUnitPriceModel(newModel);
            return View(newModel);
        }


        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPurchases))
            {
                return AccessDeniedView();
            }

            var model = new FuelUnitPriceModel();
            _fuelUnitPriceModelFactory.PrepareFuelUnitPriceModel(model);
            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(FuelUnitPriceModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPurchases))
            {
                return AccessDeniedView();
            }

            // Lookup failures are added to ModelState rather than returned at once, so a bad
            // destination and a bad provider can be reported together.
            TransportDestination transportDestination = _transportDestinationService.GetTransportDestinationById(model.TransportDestinationId);
            if (transportDestination is null || transportDestination.IsDeleted)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportDestionations.Errors.TransportDestinationNotFound"));
			}

            FuelProvider fuelProvider = _fuelProviderService.Get(x => x.Id == model.FuelProviderId).FirstOrDefault();
            if (fuelProvider is null || fuelProvider.IsDeleted)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.FuelUnitPrice.ProviderNotFound"));
			}

			// Past this check both transportDestination and fuelProvider are known to exist and
			// not be deleted. The duplicate message and activity log below rely on that when they
			// read their names.
			if (!ModelState.IsValid)
            {
                _fuelUnitPriceModelFactory.PrepareFuelUnitPriceModel(model);
                return View(model);
			}

			// Only one live price is allowed per destination, provider and month. The month and
			// year compared here come from model.PriceDate.
			FuelUnitPrice fuelUnitPrice = _fuelUnitPriceService.Get(x => x.TransportDestinationId == model.TransportDestinationId
													&& x.FuelProviderId == model.FuelProviderId && x.PriceDate.Month == model.PriceDate.Month
													&& x.PriceDate.Year == model.PriceDate.Year).FirstOrDefault();

			// A soft-deleted record for the same month does not block the insert, so a deleted
			// month can be priced again.
			if (fuelUnitPrice is not null && !fuelUnitPrice.IsDeleted)
			{
                // The duplicate case is reported as a notification on the list page rather than as
                // a form error, and the entered values are not kept.
                ErrorNotification(string.Format(_localizationService.GetResource("Web.FuelUnitPrice.FuelUnitPriceAlreadyExists"), transportDestination.DestinationName, fuelProvider.Name));
				return RedirectToAction("List");
			}

            FuelUnitPrice newFuelUnitPrice = new()
            {
                TransportDestinationId = model.TransportDestinationId,
                FuelProviderId = model.FuelProviderId,
                UnitPrice = model.UnitPrice,
                PriceDate = model.PriceDate,
                CreatedDate = DateTime.Now,
                CreatedByUserId = _workContext.CurrentUser.Id
            };

            _fuelUnitPriceService.InsertFuelUnitPrice(newFuelUnitPrice);


            // This log entry records the destination name and unit price, whereas the update log
            // records ids.
            _userActivityService.InsertActivity(SystemActivityLogTypes.FuelUnitPriceInsert.SystemKeyword,
                                        _localizationService.GetResource("ActivityLog.FuelUnitPrice.Insert"), transportDestination.DestinationName, newFuelUnitPrice.UnitPrice);

            SuccessNotification(_localizationService.GetResource("ActivityLog.FuelUnitPrice.Insert"));

            return RedirectToAction(continueNew ? "Create" : "List");
        }

        /// <summary>
        /// Called from the grid's delete command. It answers with the refreshed grid page, as
        /// FuelUnitPriceList does.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult DeleteFuelUnitPrice(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPurchases))
            {
                throw new UnauthorizedAccessException("ManageFuelUnitPrices");
            }

            var fuelUnitPrice = _fuelUnitPriceService.Get(x => x.Id == id).FirstOrDefault();
            // Unlike Edit, this lookup does not skip soft-deleted records. Only a missing id
            // throws.
            if (fuelUnitPrice is null)
            {
                throw new ArgumentException(_localizationService.GetResource("web.fuel.unit.price.not.found"));
            }

            _fuelUnitPriceService.DeleteFuelUnitPrice(fuelUnitPrice, false);

            _userActivityService.InsertActivity(SystemActivityLogTypes.FuelUnitPriceDelete.SystemKeyword,
                                        _localizationService.GetResource("ActivityLog.FuelUnitPrice.Delete"));

            SuccessNotification(_localizationService.GetResource("Web.VehicleBrand.Deleted"));
            // The grid is reloaded with the command's paging but a new, empty filter model, so any
            // destination or provider filter is not applied to the returned rows.
            return FuelUnitPriceList(command, new FuelUnitPriceListModel());


        }

        /// <summary>
        /// ActionName("List") and FormValueRequired route a POST to List here when the
        /// "exportexcel-all" button is pressed. Other posts to List do not reach this action.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("exportexcel-all")]
        [ValidateInput(false)]
        public ActionResult ExportExcelAll(FuelUnitPriceListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelPurchases))
            {
                throw new UnauthorizedAccessException("ManageFuelPurchases");
            }
            // Page index 0 with a page size of Int32.MaxValue fetches every row that matches the
            // current filters in one page.
            var fuelUnitPrices = _fuelUnitPriceService.GetAllFuelUnitPrices(model.TransportDestinationId, model.FuelProviderId, false, 0, Int32.MaxValue).ToList();
            try
            {
                var bytes = _exportManager.ExportFuelUnitPricesToXlsx(fuelUnitPrices);

                // The file name is the localized label, a space, today's short date in the current
                // culture, and ".xlsx".
                return File(bytes, MimeTypeMap.GetMimeType(".xlsx"), _localizationService.GetResource("Web.Fuelunitprices") + " " + DateTime.Now.ToShortDateString() + ".xlsx");
            }
            catch (Exception ex)
            {
                // If the export fails, the user is redirected to the list with an error
                // notification instead of receiving a file.
                ErrorNotification(ex);
                return RedirectToAction("List");
            }
        }

    }
}
