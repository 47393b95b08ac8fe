/*
 * Serves the transport vehicle screens. It has the daily out-of-service page, a paged grid list
 * for it and a delete action that writes an activity log entry. It also has JSON lookups that fill
 * dropdowns for box types, vehicle types and vehicles, and quick-insert actions for box types and
 * vehicle types. Most actions check a permission first, call a service, then map entities to
 * models or anonymous objects returned as JSON. Vehicle lookups are scoped through
 * `_workContext.CurrentUser`. Delete hands back the result of the list action, so the grid reloads
 * with the same filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportVehicles;
using Telerik.Web.Mvc;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Data;
using CaldeTec.Services;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Messages;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Web.Constants;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequests;
using Newtonsoft.Json;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportVehicleController : BaseSystemController
    {
        #region Daily Out of Service
        /// <summary>
        /// Vehicle Daily Out Of Services index/list page
        /// </summary>
        /// <returns></returns>
        public ActionResult DailyOutOfService()
        {
            // The full page answers a failed permission check with the access-denied view, while
            // the grid actions below throw instead because they are called asynchronously.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleDailyOutOfServices))
                return AccessDeniedView();

            var model = new TransportVehicleDailyOutOfServiceListModel();
            _transportVehicleModelFactory.PrepareTransportVehicleDailyOutOfServiceListModel(model);
            return View(model);
        }


        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult DailyOutOfServiceList(GridCommand command, TransportVehicleDailyOutOfServiceListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleDailyOutOfServices))
                throw new UnauthorizedAccessException("ManageTransportVehicleDailyOutOfServices");
            // Telerik's `GridCommand.Page` is 1-based but the service takes a zero-based index, so
            // grid page 3 is requested as `pageIndex` 2. The current user's id is passed along
            // with the search filters.
            var VehicleDailyOutOfServicePageList = _transportVehicleDailyOutOfOrderService.GetTransportVehicleDailyOutOfServices(model.SearchTransportVehicleId, 
                model.SearchTransportVehicleStatusId, model.SearchNonWorkingDateFrom, model.SearchNonWorkingDateTo,
                _workContext.CurrentUser.Id, pageIndex: command.Page - 1, pageSize: command.PageSize, warehouseId: model.SearchTransportDestinationId);
            // `Total` comes from `TotalCount` of the whole query, not from the rows on this page,
            // so the grid pager can show every page.
            var gridModel = new GridModel<TransportVehicleDailyOutOfServiceModel>
            {
                Data = VehicleDailyOutOfServicePageList.Select(x => x.ToModel<TransportVehicleDailyOutOfService, TransportVehicleDailyOutOfServiceModel>()),
                Total = VehicleDailyOutOfServicePageList.TotalCount
            };
            return Json(gridModel);
        }


        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult DailyOutOfServiceDelete(GridCommand command, int id, TransportVehicleDailyOutOfServiceListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleDailyOutOfServices))
                throw new UnauthorizedAccessException("ManageTransportVehicleDailyOutOfServices");

            var transportVehicleDailyOutOfService = _transportVehicleDailyOutOfOrderService.GetTransportVehicleDailyOutOfServiceById(id);
            // An unknown id still returns grid data rather than an error, so the grid refreshes
            // and the user sees the error notification.
            if (transportVehicleDailyOutOfService == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportVehicleDailyOutOfServices.IdNotFound"), true);
                return DailyOutOfServiceList(command, listModel);
            }

            // Plate, date, status name and comment are read before the delete call so the activity
            // log entry can describe the removed record.
            string transportVehiclePlate = transportVehicleDailyOutOfService.TransportVehicle.VehiclePlateNumber;
            DateTime nonWorkingDate = transportVehicleDailyOutOfService.NonWorkingDate;
            string transportVehicleStatus = transportVehicleDailyOutOfService.TransportVehicleStatus.TransportVehicleStatusName;
            // A missing comment is logged as an empty string rather than null.
            string comment = transportVehicleDailyOutOfService.Comment ?? string.Empty;

            _transportVehicleDailyOutOfOrderService.DeleteTransportVehicleDailyOutOfService(transportVehicleDailyOutOfService);

            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleDailyOutOfServiceDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportVehicleDailyOutOfService.Delete"), transportVehiclePlate, nonWorkingDate, transportVehicleStatus, comment);

            SuccessNotification(_localizationService.GetResource("Web.TransportVehicleDailyOutOfServices.Delete.Success"), true);
            // Reuses `DailyOutOfServiceList` with the posted `listModel`, so the refreshed grid
            // keeps the current filters and page and repeats the permission check.
            return DailyOutOfServiceList(command, listModel);
        }

        #endregion

        #region Vehicle Box Types
        /// <summary>
        /// Dropdown source for box types of one vehicle type. It is allowed over GET and returns
        /// items of the form `{ id, name, selected }`.
        /// </summary>
        public ActionResult AllTransportVehicleBoxTypes(string label, int? selectedId, int transportVehicleTypeId)
        {
            var vehicleBoxTypes = _transportVehicleTypeService.GetAllTransportVehicleBoxTypes(transportVehicleTypeId: transportVehicleTypeId);

            // An optional placeholder with `Id` 0 goes first. `Id` 0 is later serialized as an
            // empty id.
            if (!string.IsNullOrWhiteSpace(label))
                vehicleBoxTypes.Insert(0, new TransportVehicleBoxType() { BoxType = label, Id = 0 });

            // With no selection, the first entry becomes selected. If a label was inserted that
            // entry is the placeholder, so `selectedId` becomes 0 and the placeholder is marked
            // selected. Without a label, the first real box type is selected. On an empty list
            // `selectedId` is left unchanged.
            if (!selectedId.HasValue || selectedId == 0)
            {
                if (vehicleBoxTypes.Count > 0)
                    selectedId = vehicleBoxTypes.FirstOrDefault()?.Id ?? default(int?);
            }

            // Ids of zero or below become "" so choosing the placeholder posts no value.
            var result = vehicleBoxTypes.Select(m => new { id = m.Id <= 0 ? "" : m.Id.ToString(), name = m.BoxType, selected = m.Id == (selectedId ?? default(int?)) })
                 .ToList();

            return new JsonResult
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [HttpPost]
        public ActionResult InsertVehicleBoxType(TransportVehicleBoxTypeModel model)
        {
            var success = false;
            // The response starts as a no-access failure and is only replaced when the permission
            // check passes, so an unauthorized caller gets `success` false with this message and
            // id 0.
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "CreateOrUpdateTransportVehicleBoxType");
            var boxTypeId = 0;

            if (_permissionService.Authorize(StandardPermissionProvider.CreateOrUpdateTransportVehicleBoxType))
            {
                // The duplicate check ignores case and only looks within the box types of the
                // posted vehicle type, so "Tent" and "tent" clash under one type but not across
                // types.
                var existingBoxType = _transportVehicleTypeService.GetAllTransportVehicleBoxTypes(transportVehicleTypeId: model.TransportVehicleTypeId).FirstOrDefault(x => x.BoxType.ToLower() == model.BoxType.ToLower());
                if (existingBoxType == null)
                {
                    var boxtype = new TransportVehicleBoxType();
                    boxtype = model.ToEntity(boxtype);
                    // New box types are always stored as active, whatever the model carries.
                    boxtype.IsActive = true;

                    _transportVehicleTypeService.InsertTransportVehicleBoxType(boxtype);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleBoxTypeInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleBoxType.Insert"), boxtype.BoxType);

                    success = true;
                    message = "";
                    // The id is read from the entity after the insert call and returned, so the
                    // client can select the new item in its dropdown.
                    boxTypeId = boxtype.Id;
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportVehicle.BoxType.Fields.BoxType.Exists");
                }
            }

            return Json(new
            {
                success = success,
                message = message,
                id = boxTypeId
            });
        }
        #endregion

        #region Vehicle Types
        /// <summary>
        /// Same JSON shape as the box type lookup, but with no default selection: if `selectedId`
        /// is missing or matches nothing, no item is marked selected.
        /// </summary>
        public ActionResult AllTransportVehicleTypes(string label, int? selectedId, decimal? totalWeightFrom)
        {
            var vehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes();

            if (!string.IsNullOrWhiteSpace(label))
                vehicleTypes.Insert(0, new TransportVehicleType() { VehicleTypeDescription = label, Id = 0 });

            var result = vehicleTypes.Select(m => new { id = m.Id <= 0 ? "" : m.Id.ToString(), name = m.VehicleTypeDescription, selected = m.Id == (selectedId ?? default(int?)) })
                 .ToList();

            return new JsonResult
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [HttpPost]
        public ActionResult InsertVehicleType(TransportVehicleTypeModel model)
        {
            var success = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "CreateOrUpdateTransportVehicleType");
            var boxTypeId = 0;

            if (_permissionService.Authorize(StandardPermissionProvider.CreateOrUpdateTransportVehicleType))
            {
                // The case-insensitive duplicate check covers all vehicle types, since they have
                // no parent to scope by.
                var existingBoxType = _transportVehicleTypeService.GetAllTransportVehicleTypes().FirstOrDefault(x => x.VehicleTypeDescription.ToLower() == model.VehicleTypeDescription.ToLower());
                if (existingBoxType == null)
                {
                    var vehicletype = new TransportVehicleType();
                    vehicletype = model.ToEntity(vehicletype);
                    vehicletype.IsActive = true;

                    _transportVehicleTypeService.InsertTransportVehicleType(vehicletype);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTypeInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleType.Insert"), vehicletype.VehicleTypeDescription);

                    success = true;
                    message = "";
                    // The returned `id` (held in `boxTypeId`) is the new vehicle type's id.
                    boxTypeId = vehicletype.Id;
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription.Exists");
                }
            }

            return Json(new
            {
                success = success,
                message = message,
                id = boxTypeId
            });
        }
        #endregion


        #region Vehicles
        /// <summary>
        /// Dropdown source of vehicles. When a transport order is given, the list is narrowed to
        /// vehicles that fit that order and are not yet on it.
        /// </summary>
        public ActionResult AllTransportVehicles(string label, int? selectedId, int? transportOrderId = null)
        {
            TransportOrder transportOrder = null;
            int? tansportDestinationId;
            tansportDestinationId = null;
            
            // The loading destination is the first non-deleted destination of a loading type in
            // route order. For example, with sequence 1 unloading, 2 loading and 3 loading, the
            // destination at sequence 2 is used.
            if (transportOrderId.HasValue && transportOrderId.Value > 0)
            {
                transportOrder = _transportOrderService.GetTransportOrderById(transportOrderId.Value);
                if (transportOrder != null)
                {
                    var transportRequest = transportOrder.TransportRequest;
                    if (transportRequest != null)
                    {
                        var loadingTransportDestinationId = transportRequest.TransportRequestDestinations
                            .OrderBy(x => x.TransportationRouteSequence)
                            .FirstOrDefault(x => !x.IsDeleted &&
                                                 x.TransportRequestDestinationType.IsLoadingDestination);
                        if (loadingTransportDestinationId != null)
                        {
                            tansportDestinationId = loadingTransportDestinationId.TransportDestinationId;
                        }
                    }
                }
            }

            
            var transportVehicles = new List<TransportVehicle>();

            // Vehicles of the user's own company. The request's vehicle type, box type and loading
            // destination narrow the list only when an order was found; otherwise null is passed
            // for each.
            var companyTransportVehicles =
                _transportVehicleService.GetAllTransportVehicles(companyId: _workContext.CurrentUser.CompanyId,
                    transportVehicleTypeId: transportOrder?.TransportRequest.TransportVehicleTypeId,
                    transportVehicleBoxTypeId: transportOrder?.TransportRequest.TransportVehicleBoxTypeId,
                    transportDestinationIds: tansportDestinationId.HasValue ? new[] { tansportDestinationId.Value } : null);
            transportVehicles = companyTransportVehicles.ToList();
            
            if (_workContext.CurrentUser.IsShipperAdministrator() ||
                _workContext.CurrentUser.IsShipperEmployee())
            {
                //if shipper için shipper araçlarını listeleyelim shipperAssignVehicle true ise
                if (transportOrder != null && transportOrder.CarrierCompany.IsShipperAssignVehicle)
                {
                    // Vehicles of the order's carrier company, filtered the same way as the user's
                    // own company vehicles.
                    var shipperTransportVehicles =
                        _transportVehicleService.GetAllTransportVehicles(
                            companyId: transportOrder.CarrierCompanyId,
                            transportVehicleTypeId: transportOrder.TransportRequest.TransportVehicleTypeId,
                            transportVehicleBoxTypeId: transportOrder.TransportRequest.TransportVehicleBoxTypeId,
                            transportDestinationIds: tansportDestinationId.HasValue ? new[] {tansportDestinationId.Value} : null);
                    transportVehicles.AddRange(shipperTransportVehicles.ToList());
                    // `Distinct` drops entries that compare equal under the entity's equality,
                    // which matters when the user's company is also the carrier.
                    transportVehicles = transportVehicles.Distinct().ToList();
                }
            }
            
            if (transportOrderId.HasValue && transportOrderId.Value > 0)
            {
                var addedTransportVehicles = _transportOrderVehicleService.GetAllTransportOrderVehicles
                    (transportOrderId: transportOrderId.Value)
                    .Select(x=> x.TransportVehicle);
                // Vehicles already linked to the order are removed, so the dropdown does not offer
                // a vehicle a second time. `Except` also collapses entries that compare equal.
                transportVehicles = transportVehicles.Except(addedTransportVehicles)
                    .ToList();
            }

            // The placeholder has no type or box type, so its display name is just the label.
            if (!string.IsNullOrWhiteSpace(label))
                transportVehicles.Insert(0, new TransportVehicle() { VehiclePlateNumber = label, TransportVehicleType = null, TransportVehicleBoxType = null, DriverUser = null, Id = 0 });

            // A real vehicle shows as plate plus " (type - box)", for example "ABC123 (Truck -
            // Tent)". A missing type or box type leaves that part empty, as in "ABC123 ( - Tent)".
            var result = transportVehicles.Select(m => new
                {
                    id = m.Id > 0 ? m.Id.ToString() : "", 
                    name = string.Format(
                        "{0}{1}",
                        m.VehiclePlateNumber, 
                        m.Id > 0 ? string.Format(" ({0} - {1})", m.TransportVehicleType != null ? m.TransportVehicleType.VehicleTypeDescription : "", 
                        m.TransportVehicleBoxType != null ? m.TransportVehicleBoxType.BoxType : "") : ""),
                    selected = m.Id == (selectedId ?? default(int?))
                })
                 .ToList();

            return new JsonResult
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        
        /// <summary>
        /// A POST-only lookup of the user's company vehicles, filtered by type and box type. Unlike
        /// `AllTransportVehicles`, it always adds a localized "Choose" placeholder, returns no
        /// `selected` flag and does not allow GET.
        /// </summary>
        [HttpPost]
        public ActionResult AllTransportVehiclesByType(int? vehicleTypeId, int? vehicleBoxTypeId)
        {
            var transportVehicles = new List<TransportVehicle>();
            
            var companyTransportVehicles =
                _transportVehicleService.GetAllTransportVehicles(companyId: _workContext.CurrentUser.CompanyId,
                    transportVehicleTypeId: vehicleTypeId,
                    transportVehicleBoxTypeId: vehicleBoxTypeId).ToList();
            transportVehicles = companyTransportVehicles.ToList();

            
            // The placeholder always heads the list, even when no vehicles match, so the client
            // always gets at least one item.
            transportVehicles.Insert(0, new TransportVehicle()
                {
                    VehiclePlateNumber = _localizationService.GetResource("Web.Common.Choose"), 
                    TransportVehicleType = null, TransportVehicleBoxType = null, 
                    DriverUser = null, Id = 0
                });

            var result =  transportVehicles.Select(m => new 
            {
                id = m.Id > 0 ? m.Id.ToString() : "", 
                name = string.Format(
                    "{0}{1}",
                    m.VehiclePlateNumber, 
                    m.Id > 0 ? string.Format(" ({0} - {1})", m.TransportVehicleType != null ? m.TransportVehicleType.VehicleTypeDescription : "", 
                        m.TransportVehicleBoxType != null ? m.TransportVehicleBoxType.BoxType : "") : ""),
            }).ToList();;

            return new JsonResult
            {
                Data = result
            };
        }
        #endregion
    }
}
