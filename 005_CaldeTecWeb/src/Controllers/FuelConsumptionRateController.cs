/*
 * Serves the pages and grid calls that list, create, edit, delete and export fuel consumption rate
 * records. Each action first checks the ManageFuelConsumptionRate permission. Records are read and
 * written through the rate service, and the model factory fills view models before a form or list
 * is shown. Create, Edit and both delete paths also write a user activity log entry and, except
 * the JSON delete, a notification. Create and Edit refuse a rate when another record already has
 * the same vehicle type, region, category, customer, vehicle and material product group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Fuel;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Fuel;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class FuelConsumptionRateController : BaseSystemController
    {
        #region Fields

        /// <summary>
        /// Dependencies injected through the constructor and only read afterwards; the actions
        /// share no other state.
        /// </summary>
        private readonly IFuelConsumptionRateService _consumptionRateService;
        private readonly IFuelConsumptionRateModelFactory _consumptionRateModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly IWorkContext _workContext;
        private readonly ILocalizationService _localizationService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly IExportManager _exportManager;
        #endregion

        #region Ctor
        public FuelConsumptionRateController(IFuelConsumptionRateService consumptionRateService,
            IFuelConsumptionRateModelFactory consumptionRateModelFactory,
            IPermissionService permissionService,
            IUserActivityService userActivityService,
            IWorkContext workContext,
            ILocalizationService localizationService,
            ITransportVehicleTypeService transportVehicleTypeService,
            IExportManager exportManager)
        {
            _consumptionRateService = consumptionRateService;
            _consumptionRateModelFactory = consumptionRateModelFactory;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _workContext = workContext;
            _localizationService = localizationService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _exportManager = exportManager;
        }
        #endregion

        public ActionResult Index()
        {
            // The bare controller route has no page of its own, so it goes straight to the list.
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelConsumptionRate))
                return AccessDeniedView();
            var model = new FuelConsumptionRateListModel();
            // The factory fills the empty list model before the view renders it; the grid rows
            // come later from FuelConsumptionRateList.
            _consumptionRateModelFactory.PrepareConsumptionRateListModel(model);
            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult FuelConsumptionRateList(GridCommand command, FuelConsumptionRateListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelConsumptionRate))
                return AccessDeniedView();

            // The Telerik grid numbers pages from 1 and the service from 0, so Page 3 with
            // PageSize 20 asks for pageIndex 2, rows 41 to 60. The rate range and the six id
            // filters come from the list model posted with the grid request.
            var rates = _consumptionRateService.GetAllConsumptionRates(model.ConsumptionRateMin, model.ConsumptionRateMax,
                model.SearchVehicleTypeId, model.SearchRegionId, model.SearchCategoryId,
                model.SearchCustomerId, model.SearchVehicleId, model.SearchMaterialProductGroupId,
                pageIndex: command.Page - 1, pageSize: command.PageSize);

            // Total is the count across all pages, not just this page's rows, so the grid can work
            // out how many pages exist.
            var gridModel = new GridModel<FuelConsumptionRateModel>
            {
                Data = rates.Select(x => x.ToModel<FuelConsumptionRate, FuelConsumptionRateModel>()),
                Total = rates.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Delete command from the grid; it answers with fresh grid data for the same page and
        /// filters rather than a view.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult FuelConsumptionRateDelete(GridCommand command, int id, FuelConsumptionRateListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelConsumptionRate))
                return AccessDeniedView();

            var item = _consumptionRateService.GetConsumptionRateById(id);
            // An unknown id only raises an error notification; the grid still gets its current
            // data back.
            if (item == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.FuelConsumptionRates.IdNotFound"));
                return FuelConsumptionRateList(command, listModel);
            }

            // The log detail is built before the delete call so it describes the record as it was.
            var detail = string.Empty;

            // A vehicle-specific rate reads as plate and rate, for example "AB123: 1,234.5" for
            // 1234.5 under a culture using a comma separator; a rate of 12 prints as "12".
            // Otherwise region, type, category and product group are joined with " - ", and region
            // or group is left empty when its id is null.
            if (item.TransportVehicleId.HasValue)
            {
                detail = $"{item.TransportVehicle.VehiclePlateNumber}: {item.ConsumptionRate:#,0.##}";
            }
            else
            {
                detail = $"{(item.RegionId.HasValue ? item.Region.Name : string.Empty)} - {item.TransportVehicleType.VehicleTypeDescription} - {item.TransportVehicleCategory.CategoryDescription} - {(item.MaterialProductGroupId.HasValue ? item.MaterialProductGroup.ProductGroupName : string.Empty)}: {item.ConsumptionRate:#,0.##}";
            }

            // Order is delete, then activity log, then success notification, then the refreshed
            // grid.
            _consumptionRateService.DeleteConsumptionRate(item);
            //activity log	
            _userActivityService.InsertActivity(SystemActivityLogTypes.FuelConsumptionRateDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.FuelConsumptionRate.Delete"), detail);
            SuccessNotification(_localizationService.GetResource("Web.FuelConsumptionRates.Delete.Success"));

            return FuelConsumptionRateList(command, listModel);
        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelConsumptionRate))
                return AccessDeniedView();
            var model = new FuelConsumptionRateModel();
            // A new model is prepared by the same factory call used when a failed post is
            // redisplayed.
            _consumptionRateModelFactory.PrepareConsumptionRateModel(model);
            return View(model);
        }

        /// <summary>
        /// continueNew decides where a successful save goes: true returns to a blank Create form,
        /// false to the list.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(FuelConsumptionRateModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelConsumptionRate))
                return AccessDeniedView();

            //check duplicate consumption
            var _fuelConsumptionRate = _consumptionRateService.GetAllConsumptionRates(vehicleTypeId: model.VehicleTypeId, regionId: model.RegionId,
                categoryId: model.CategoryId, customerId: model.CustomerId, vehicleId: model.VehicleId, materialPGroupId: model.MaterialProductGroupId).FirstOrDefault();
            if (_fuelConsumptionRate != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.FuelConsumptionRate.Fields.Data.Exists"));

            if (ModelState.IsValid)
            {
                // A new entity is mapped from the model, and the current user is recorded as its
                // creator before the insert.
                _fuelConsumptionRate = model.ToEntity<FuelConsumptionRateModel, FuelConsumptionRate>();
                _fuelConsumptionRate.AddedByUserId = _workContext.CurrentUser.Id;
                _consumptionRateService.InsertConsumptionRate(_fuelConsumptionRate);

                string vehicleType = "";
                // The type description is only fetched for a positive type id; Single throws when
                // the lookup finds no type or more than one.
                if (_fuelConsumptionRate.TransportVehicleTypeId > 0)
                    vehicleType = _transportVehicleTypeService.Get(a => a.Id == _fuelConsumptionRate.TransportVehicleTypeId).Single().VehicleTypeDescription;

                //activity log	
                _userActivityService.InsertActivity(SystemActivityLogTypes.FuelConsumptionRateInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.FuelConsumptionRate.Insert"), vehicleType, _fuelConsumptionRate.ConsumptionRate);

                SuccessNotification(_localizationService.GetResource("Web.FuelConsumptionRate.Insert"));
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }
            // If we got this far, something failed, redisplay form
            _consumptionRateModelFactory.PrepareConsumptionRateModel(model);
            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelConsumptionRate))
                return AccessDeniedView();
            var _fuelConsumptionRate = _consumptionRateService.GetConsumptionRateById(id);
            // Missing or soft-deleted records are not editable and send the user back to the list.
            if (_fuelConsumptionRate == null || _fuelConsumptionRate.IsDeleted)
                return RedirectToAction("List");
            var model = _fuelConsumptionRate.ToModel<FuelConsumptionRate, FuelConsumptionRateModel>();
            _consumptionRateModelFactory.PrepareConsumptionRateModel(model);
            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Edit(FuelConsumptionRateModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelConsumptionRate))
                return AccessDeniedView();

            // The record is reloaded from the service; the posted model only supplies the new
            // values.
            var _fuelConsumptionRate = _consumptionRateService.GetConsumptionRateById(model.Id);
            if (_fuelConsumptionRate == null || _fuelConsumptionRate.IsDeleted)
                return RedirectToAction("List");

            //check duplicate consumption
            if (_consumptionRateService.GetAllConsumptionRates(vehicleTypeId: model.VehicleTypeId, regionId: model.RegionId,
                categoryId: model.CategoryId, customerId: model.CustomerId, vehicleId: model.VehicleId, materialPGroupId: model.MaterialProductGroupId)
                .FirstOrDefault(x => x.Id != model.Id) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.FuelConsumptionRate.Fields.Data.Exists"));

            if (ModelState.IsValid)
            {
                // The model's values are mapped onto the loaded entity, which is then stamped with
                // the current user as last updater.
                _fuelConsumptionRate = model.ToEntity<FuelConsumptionRateModel, FuelConsumptionRate>(_fuelConsumptionRate);
                _fuelConsumptionRate.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                _consumptionRateService.UpdateConsumptionRate(_fuelConsumptionRate);

                //activity log	
                _userActivityService.InsertActivity(SystemActivityLogTypes.FuelConsumptionRateUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.FuelConsumptionRate.Update"), _fuelConsumptionRate.TransportVehicleType.VehicleTypeDescription, _fuelConsumptionRate.ConsumptionRate);

                SuccessNotification(_localizationService.GetResource("Web.FuelConsumptionRate.Update"));
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }
            // If we got this far, something failed, redisplay form
            _consumptionRateModelFactory.PrepareConsumptionRateModel(model);
            return View(model);
        }

        /// <summary>
        /// Delete for script callers: it never returns a view, only JSON with success and msg.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            var success = false;
            // The message starts as the no-access text, so an unauthorized caller gets success
            // false with that message.
            var msg = _localizationService.GetResource("web.common.no.access");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageFuelConsumptionRate))
            {
                var item = _consumptionRateService.GetConsumptionRateById(id);
                // Unlike the grid delete, an already soft-deleted record counts as not found here.
                if (item != null && !item.IsDeleted)
                {
                    // Any exception while building the detail, deleting or logging is returned as
                    // success false with the exception's message.
                    try
                    {
                        string detail = string.Empty;

                        if (item.TransportVehicleId.HasValue)
                        {
                            detail = $"{item.TransportVehicle.VehiclePlateNumber}: {item.ConsumptionRate:#,0.##}";
                        }
                        else
                        {
                            detail = $"{(item.RegionId.HasValue ? item.Region.Name : string.Empty)} - {item.TransportVehicleType.VehicleTypeDescription} - {item.TransportVehicleCategory.CategoryDescription} - {(item.MaterialProductGroupId.HasValue ? item.MaterialProductGroup.ProductGroupName : string.Empty)}: {item.ConsumptionRate:#,0.##}";
                        }

                        _consumptionRateService.DeleteConsumptionRate(item);

                        success = true;
                        msg = string.Empty;

                        //activity log	
                        _userActivityService.InsertActivity(SystemActivityLogTypes.FuelConsumptionRateDelete.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.FuelConsumptionRate.Delete"), detail);
                    }
                    catch (Exception e)
                    {
                        success = false;
                        msg = e.Message;
                    }
                }
                else
                {
                    // Reached for a missing id or a soft-deleted record.
                    msg = _localizationService.GetResource("Web.FuelConsumptionRates.IdNotFound");
                }
            }

            return Json(new { success, msg });
        }

        /// <summary>
        /// Shares the List action name and only runs when the posted form carries the
        /// "exportexcel-all" value, so the export button on the list page lands here.
        /// </summary>
        [HttpPost]
        [ActionName("List")]
        [FormValueRequired("exportexcel-all")]
        [ValidateInput(false)]
        public ActionResult ExportExcelAll(FuelConsumptionRateListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFuelConsumptionRate))
            {
                return AccessDeniedView();
            }

            // Uses the same filters as the grid but starts at index 0 with int.MaxValue as page
            // size, so every matching row is exported in one sheet.
            var rates = _consumptionRateService.GetAllConsumptionRates(model.ConsumptionRateMin, model.ConsumptionRateMax,
                model.SearchVehicleTypeId, model.SearchRegionId, model.SearchCategoryId,
                model.SearchCustomerId, model.SearchVehicleId, model.SearchMaterialProductGroupId,
                pageIndex:0, pageSize: int.MaxValue).ToList();
            try
            {
                var _bytes = _exportManager.ExportFuelConsumptionRateToXlsx(rates);
                // The download name is the localized title, a space, today's short date and
                // ".xlsx", with the xlsx MIME type.
                return File(_bytes, MimeTypeMap.GetMimeType(".xlsx"), _localizationService.GetResource("Web.Fuel.Consumption.Rates") + " " + DateTime.Now.ToShortDateString() + ".xlsx");
            }
            catch (Exception exc)
            {
                // Only failures while building or returning the file are caught; the user goes
                // back to the list with an error notification.
                ErrorNotification(exc);
                return RedirectToAction("List");
            }

        }
    }
}
