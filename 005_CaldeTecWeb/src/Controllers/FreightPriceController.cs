/*
 * Handles freight prices, each a price for a vehicle type and a destination: a paged grid list,
 * create and edit forms, deletion, and a standard-price lookup for a transport request. The List,
 * grid, Create, Edit and DeleteItem actions check the ManageFreightPrice permission before doing
 * any work. Create and Edit refuse a second record with the same vehicle type, destination and
 * price by adding a model error before ModelState is checked. Records flagged IsDeleted are
 * treated as missing. Edits and deletions are written to the user activity log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportVehicles;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class FreightPriceController : BaseSystemController
    {
        private readonly IFreightPriceModelFactory _freightPriceModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly IWorkContext _workContext;
        private readonly ILocalizationService _localizationService;
        private readonly IFreightPriceService _freightPriceService;
        private readonly ITransportRequestService _transportRequestService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;

        public FreightPriceController(IFreightPriceModelFactory freightPriceModelFactory
             , IPermissionService permissionService, IUserActivityService userActivityService,
            IWorkContext workContext, ILocalizationService localizationService, IFreightPriceService freightPriceService,
            ITransportRequestService transportRequestService, ITransportVehicleTypeService transportVehicleTypeService)
        {
            this._freightPriceModelFactory = freightPriceModelFactory;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
            this._workContext = workContext;
            this._localizationService = localizationService;
            this._freightPriceService = freightPriceService;
            this._transportRequestService = transportRequestService;
            this._transportVehicleTypeService = transportVehicleTypeService;
        }
        // GET: FreightPrice
        public ActionResult Index()
        {
            // Index checks no permission itself; the List action it redirects to does.
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            // An unauthorized user gets the access-denied page instead of an exception, since this
            // is a normal page request.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFreightPrice))
            {
                return AccessDeniedView();
            }
            var model = new FreightPriceListModel();
            // The factory prepares the empty search model before the view renders it.
            _freightPriceModelFactory.PrepareFreightPriceListModel(model);
            return View(model);
        }

        /// <summary>
        /// With custom binding the grid leaves paging to the server, so this action must return
        /// only the requested page and the overall total.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult FreightPriceList(GridCommand command, FreightPriceListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFreightPrice))
            {
                // This is an AJAX grid call expecting JSON, so it throws instead of returning the
                // access-denied view.
                throw new UnauthorizedAccessException("ManageFreightPrice");
            }

            var pageSize = command.PageSize;
            // The grid numbers pages from 1 and the service from 0: Page 3 with PageSize 10 gives
            // pageIndex 2, the rows after the first 20.
            var pageIndex = command.Page - 1;

            var allFreightPrices = _freightPriceService.GetAllFreightPrices(
                vehicleTypeId: model.SearchTransportVehicleTypeId,
                minPrice: model.SearchMinPrice,
                maxPrice: model.SearchMaxPrice,
                pageIndex: pageIndex,
                pageSize: pageSize, destinationId: model.SearchTransportDestinationId);

            // Data holds only the current page, while Total is the count across all pages, which
            // the grid uses to build its pager.
            var gridModel = new GridModel<FreightPriceModel>()
            {
                Data = allFreightPrices.Select(x => x.ToModel<FreightPrice, FreightPriceModel>()),
                Total = allFreightPrices.TotalCount
            };
            return Json(gridModel);
        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFreightPrice))
            {
                return AccessDeniedView();
            }
            var model = new FreightPriceModel();
            _freightPriceModelFactory.PrepareFreightPriceModel(model);
            return View(model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueNew when the form was sent with the save-new
        /// button, and FormValueRequired accepts only posts that carry save or save-new.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(FreightPriceModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFreightPrice))
            {
                return AccessDeniedView();
            }

            // A record matching vehicle type, destination and price counts as a duplicate, so the
            // same pair may still hold several different prices.
            var oldFreightPrice = _freightPriceService.GetAllFreightPrices(
                vehicleTypeId: model.TransportVehicleTypeId, destinationId: model.TransportDestinationId, price: model.Price).FirstOrDefault();
            if (oldFreightPrice != null)
            {
                // The empty key makes this a model-level error, and it turns ModelState invalid so
                // the insert below is skipped.
                ModelState.AddModelError("", _localizationService.GetResource("Web.FreightPrice.Fields.Data.Exists"));
            }
            if (ModelState.IsValid)
            {
                FreightPrice newData = model.ToEntity<FreightPriceModel, FreightPrice>();
                // The model carries no creator, so the current user's Id is stamped on the new
                // entity here.
                newData.CreatedByUserId = _workContext.CurrentUser.Id;
                _freightPriceService.InsertFreightPrice(newData);
                SuccessNotification(_localizationService.GetResource("Web.FreightPrice.Insert"), true);
                return RedirectToAction(continueNew ? "Create" : "List");
            }

            // On failure the posted model is prepared again, as in the GET action, so the form can
            // be shown again with its errors.
            _freightPriceModelFactory.PrepareFreightPriceModel(model);
            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFreightPrice))
            {
                return AccessDeniedView();
            }

            var data = _freightPriceService.GetFreightPriceById(id);
            // A missing or deleted id sends the user back to the list instead of showing an error.
            if (data == null || data.IsDeleted)
            {
                return RedirectToAction("List");
            }

            var model = data.ToModel<FreightPrice, FreightPriceModel>();
            _freightPriceModelFactory.PrepareFreightPriceModel(model);
            return View(model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Edit(FreightPriceModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageFreightPrice))
            {
                return AccessDeniedView();
            }

            // The record is loaded again from the posted Id, so one deleted since the form opened
            // is not saved.
            var oldFreightPrice = _freightPriceService.GetFreightPriceById(model.Id);
            if (oldFreightPrice == null || oldFreightPrice.IsDeleted)
            {
                return RedirectToAction("List");
            }
            var related = _freightPriceService.GetAllFreightPrices(
                vehicleTypeId: model.TransportVehicleTypeId, destinationId: model.TransportDestinationId, price: model.Price).Where(x => x.Id != model.Id).FirstOrDefault();
            if (related != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.FreightPrice.Fields.Data.Exists"));
            }
            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the entity loaded above instead of a new one,
                // and that entity is passed to the update.
                oldFreightPrice = model.ToEntity(oldFreightPrice);
                _freightPriceService.UpdateFreightPrice(oldFreightPrice);
                // The log entry reads the vehicle type description and destination name through
                // the updated entity's navigation properties.
                _userActivityService.InsertActivity(SystemActivityLogTypes.FreightPriceUpdate.SystemKeyword,
                     _localizationService.GetResource("ActivityLog.FreightPrice.Update"),
                     oldFreightPrice.TransportVehicleType.VehicleTypeDescription,
                     oldFreightPrice.TransportDestination.DestinationName,
                     oldFreightPrice.Price
                    );
                SuccessNotification(_localizationService.GetResource("Web.FreightPrice.Update"), true);
                // After an edit, save-new opens a blank Create form, not the same record again.
                return RedirectToAction(continueNew ? "Create" : "List");
            }
            _freightPriceModelFactory.PrepareFreightPriceModel(model);
            return View(model);
        }

        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            // These defaults are the reply when the permission check fails, and the client always
            // receives a success flag and a message.
            var success = false;
            var message = _localizationService.GetResource("web.common.no.access");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageFreightPrice))
            {
                var freightPrice = _freightPriceService.GetFreightPriceById(id);
                if (freightPrice != null && !freightPrice.IsDeleted)
                {
                    try
                    {
                        // The descriptive values are read before deleting, so the log entry can
                        // still name the record afterward.
                        var logType = freightPrice.TransportVehicleType.VehicleTypeDescription;
                        var logDestination = freightPrice.TransportDestination.DestinationName;
                        var logPrice = freightPrice.Price;
                        _freightPriceService.DeleteFreightPrice(freightPrice, false);
                        success = true;
                        message = "";
                        // The activity is logged only after the delete call returns; if logging
                        // throws, the catch below turns success back to false.
                        _userActivityService.InsertActivity(SystemActivityLogTypes.FreightPriceDelete.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.FreightPrice.Delete"), logType
                            , logDestination, logPrice);
                    }
                    catch (Exception e)
                    {
                        success = false;
                        // The exception's text goes back to the client in the message field.
                        message = e.ToAllMessages();
                    }
                }
                else
                {
                    // Unlike the no-access message, this text is not looked up through the
                    // localization service.
                    message = "No Freight Price found!";
                }

            }
            return Json(new { success, message });
        }

        /// <summary>
        /// Returns 0 whenever a step finds nothing, so callers cannot tell a missing request from a
        /// missing price. It checks no permission and answers GET requests.
        /// </summary>
        public ActionResult GetStandardPrice(int requestId, decimal? weight)
        {
            var request = _transportRequestService.GetTransportRequestById(requestId);
            if (request == null)
            {
                return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            // The earliest loading stop in route order is used: with stops at sequences 1
            // (unloading), 2 (loading) and 3 (loading), sequence 2 is chosen.
            var destination = request.TransportRequestDestinations
                .Where(x => !x.IsDeleted)
                .OrderBy(x => x.TransportationRouteSequence)
                .Where(x => x.TransportRequestDestinationTypeId == (int)TransportRequestDestinationTypeNames.LOADING)
                .FirstOrDefault();
            if (destination == null)
            {
                return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            // A null weight is passed through as is; the service then puts no lower bound on the
            // capacity.
            var types = _transportVehicleTypeService.GetAllTransportVehicleTypes(capacityWeightFrom: weight);
            if (types.FirstOrDefault() == null)
            {
                return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            // The smallest vehicle type that can carry the weight wins: for weight 12 and
            // capacities 15 and 20 returned by the service, the 15 type is chosen.
            var type = types.OrderBy(x => x.CapacityWeightTon).FirstOrDefault();
            if (type == null)
            {
                return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            // Create allows several prices for one type and destination, so this takes whichever
            // matching price the service returns first.
            var data = _freightPriceService.GetAllFreightPrices(type.Id, destination.TransportDestinationId).FirstOrDefault();
            if (data == null)
            {
                return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            // The price is sent as a bare number, the same shape as the 0 returned when no price
            // is found.
            return new JsonResult { Data = data.Price, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

    }
}
