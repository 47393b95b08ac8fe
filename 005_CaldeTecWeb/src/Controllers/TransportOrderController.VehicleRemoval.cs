/*
 * Removes vehicles assigned to transport orders and keeps the order's status, waybills, routes and
 * activity log consistent afterwards. RemoveAssignedTransportOrderVehicle does the shared work for
 * one order vehicle: it deletes it, sets its vehicle's status, deletes its live routes and its
 * waybill, resets the order to the default status when no live vehicle remains, publishes a
 * suitability event and logs the removal. The grid delete action, the JSON action that also
 * rewrites the request's vehicle and box type, and the duplicate cleanup in
 * CheckSameCarMoreThanInsertedToTransportOrder all go through it. The two view actions build the
 * insert modal and the update page, only for users whose company is the order's contractor or
 * carrier (or, on the update page, admins and operational users).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.UI;
using AutoMapper;
using CaldeTec.Core.Domain.Logging;
using Telerik.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.Events;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Services.Seo;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Transport;
using CaldeTec.Web.Infrastructure.Events;
using CaldeTec.Services.TransportOrderWaybills;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        #region Private Methods
        /// <summary>
        /// Keeps exactly one vehicle on an order that has several and removes the rest, returning
        /// true in that case. The vehicle kept is the one on the newest live waybill with both
        /// leave and return km; failing that, the one on the newest waybill with leave km; failing
        /// that, the most recently assigned vehicle. Example: A assigned first with a live waybill
        /// holding both km values, B assigned later with a newer waybill holding only leave km, so
        /// A is kept and B is removed. With zero or one vehicle it returns false, after possibly
        /// resetting the order status.
        /// </summary>
        private bool CheckSameCarMoreThanInsertedToTransportOrder(int transportOrderId, IPagedList<TransportOrderVehicle> _transportOrderVehicles = null)
        {
            #region Check Single Car With Trailer is Inserted upper the other Car
            // A caller that already holds the order's vehicles can pass them in to skip this
            // query; otherwise every row is loaded in a single page.
            if (_transportOrderVehicles == null)
                _transportOrderVehicles = _transportOrderVehicleService.GetAllTransportOrderVehicles(transportOrderId: transportOrderId
                                                                                                , pageIndex: 0
                                                                                                , pageSize: Int32.MaxValue);
            // A single vehicle is left as it is, and control falls through to the status check
            // below.
            if (_transportOrderVehicles != null && _transportOrderVehicles.Count > 1)
            {
                // All rows share the same order, so the waybill list is reached through the
                // navigation property of the most recently assigned one.
                var _waybillList = _transportOrderVehicles.OrderByDescending(a => a.VehicleAssignedDate).First().TransportOrder.TransportOrderWaybills;
                // Zero means "not chosen". The waybill id stays zero when the last fallback picks
                // the vehicle directly, and that skips the waybill restore step further down.
                var _willStayTransportOrderVehicleId = 0;
                var _willStayWaybillId = 0;
                // Completed trips, meaning live waybills with both km readings, take priority over
                // every other choice.
                if (_waybillList.Any(a => a.VehicleReturnKM.HasValue && a.VehicleLeaveKM.HasValue && a.IsDeleted == false))
                {
                    var _latest = _waybillList.OrderByDescending(a => a.CreatedOn).First(a => a.VehicleReturnKM.HasValue && a.VehicleLeaveKM.HasValue && a.IsDeleted == false);
                    _willStayTransportOrderVehicleId = _latest.TransportOrderVehicleId;
                    _willStayWaybillId = _latest.Id;
                }
                else
                {
                    // This fallback does not check IsDeleted, so a deleted waybill with a leave km
                    // reading can decide which vehicle stays.
                    var _latest = _waybillList.OrderByDescending(a => a.CreatedOn).FirstOrDefault(a => a.VehicleLeaveKM.HasValue);
                    if (_latest != null)
                    {
                        _willStayTransportOrderVehicleId = _latest.TransportOrderVehicleId;
                        _willStayWaybillId = _latest.Id;
                    }
                    else
                    {
                        // No waybill has a leave km reading, so the most recently assigned vehicle
                        // is kept and no waybill is chosen.
                        _willStayTransportOrderVehicleId = _transportOrderVehicles.OrderByDescending(a => a.VehicleAssignedDate).First().Id;
                    }
                }

                // Every other id is removed, including rows that are already deleted. For those,
                // RemoveAssignedTransportOrderVehicle returns a not-found tuple, which is ignored
                // here.
                var _willRemoveTransportOrderVehicleIds = _transportOrderVehicles.Select(a => a.Id).ToList();
                _willRemoveTransportOrderVehicleIds.Remove(_willStayTransportOrderVehicleId);

                foreach (var _transportOrderVehicleId in _willRemoveTransportOrderVehicleIds)
                {
                    RemoveAssignedTransportOrderVehicle(transportOrderId, _transportOrderVehicleId);
                }

                // Any exception while restoring waybills is caught and discarded, so the method
                // still returns true once the removals above have run.
                try
                {
                    if (_willStayTransportOrderVehicleId != 0 && _willStayWaybillId != 0)
                    {
                        var _soleOrderWaybillList = _transportOrderWaybillService.Get(a => a.TransportOrderId == transportOrderId).ToList();
                        // This runs only when the kept vehicle has a deleted waybill on the order,
                        // for example when the fallback picked a deleted waybill.
                        if (_soleOrderWaybillList != null && _soleOrderWaybillList.Count > 0 && _soleOrderWaybillList.FirstOrDefault(a => a.TransportOrderId == transportOrderId && a.TransportOrderVehicleId == _willStayTransportOrderVehicleId && a.IsDeleted == true) != null)
                        {
                            foreach (var _soleWaybill in _soleOrderWaybillList)
                            {
                                // Only the chosen waybill is undeleted. Every other waybill of the
                                // order is marked deleted, including other waybills of the kept
                                // vehicle, and each one is saved separately.
                                _soleWaybill.IsDeleted = _soleWaybill.TransportOrderVehicleId == _willStayTransportOrderVehicleId && _soleWaybill.Id == _willStayWaybillId ? false : true;
                                _transportOrderWaybillService.UpdateTransportOrderWaybill(_soleWaybill);
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }

                return true;
            }

            #endregion
            #region updatenodes
            var _targetOrder = _transportOrderService.GetTransportOrderById(transportOrderId);
            var _orderVehiclesInside = _transportOrderVehicleService.GetAllTransportOrderVehicles(transportOrderId: transportOrderId
                                                                                                , pageIndex: 0
                                                                                                , pageSize: Int32.MaxValue)
                                                                                                .Where(a => !a.IsDeleted)
                                                                                                .ToList();
            // When the order still shows a vehicle-assigned status but has no live vehicle, it
            // returns to the default transport status. No history row is written here, unlike in
            // RemoveAssignedTransportOrderVehicle.
            if (_targetOrder != null && _targetOrder.TransportOrderStatus.IsVehicleAssigned && _orderVehiclesInside != null && _orderVehiclesInside.Count <= 0)
            {
                var _initialStatus = _transportStatusService.GetAllTransportStatus(isDefault: true).FirstOrDefault();
                _targetOrder.TransportOrderStatusId = _initialStatus.Id;
                _transportOrderService.UpdateTransportOrder(_targetOrder);
            }

            #endregion

            return false;
        }

        #endregion

        /// <summary>
        /// Removes the order's first live vehicle and then sets the request's vehicle type and box
        /// type. The caller must hold the vehicle-management permission and belong to the
        /// contractor or carrier company. The result is true if either the removal or the request
        /// update succeeded.
        /// </summary>
        public JsonResult TransportOrderVehicleDeleteAndUpdateVehicleTypeAndBoxType(int transportOrderId, int transportVehicleTypeId, int transportVehicleBoxTypeId = 0)
        {
            var result = false;

            // An unauthorized call gets false in the same JSON shape that callers read on success.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderVehicles))
            {
                return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            var transportOrder = _transportOrderService.GetTransportOrderById(transportOrderId);
            if (transportOrder != null &&
                (transportOrder.ContractorCompanyId == _workContext.CurrentUser.CompanyId ||
                 transportOrder.CarrierCompanyId == _workContext.CurrentUser.CompanyId))
            {
                // Only one vehicle is removed, even when several live ones exist.
                var transportOrderVehicle = transportOrder.TransportOrderVehicles.FirstOrDefault(x => x.IsDeleted == false);
                if (transportOrderVehicle != null && RemoveAssignedTransportOrderVehicle(transportOrder.Id, transportOrderVehicle.Id).Item1)
                {
                    result = true;
                }

                var transportRequest = _transportRequestService.GetTransportRequestById(transportOrder.TransportRequestId);
                if (transportRequest != null)
                {
                    // A box type id of 0 means "use the first box type of the given vehicle type",
                    // so that type must have at least one box type, because First is used.
                    if (transportVehicleBoxTypeId == 0)
                    {
                        transportVehicleBoxTypeId = _transportVehicleTypeService.GetAllTransportVehicleBoxTypes(transportVehicleTypeId).First().Id;
                    }

                    transportRequest.TransportVehicleBoxTypeId = transportVehicleBoxTypeId;
                    transportRequest.TransportVehicleTypeId = transportVehicleTypeId;

                    _transportRequestService.UpdateTransportRequest(transportRequest);
                    result = true;
                }
            }

            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Returns a null result, not a view, when the order is missing, deleted, or belongs to
        /// neither the user's company as contractor nor as carrier. No admin or operational
        /// exception applies here.
        /// </summary>
        public ActionResult InsertOrderVehicleModalPartialContent(int transportOrderId)
        {
            var transportOrder = _transportOrderService.GetTransportOrderById(transportOrderId);
            if (transportOrder == null || transportOrder.IsDeleted) return null;

            if (transportOrder.ContractorCompanyId != _workContext.CurrentUser.CompanyId &&
                transportOrder.CarrierCompanyId != _workContext.CurrentUser.CompanyId)
                return null;

            var model = transportOrder.ToModel<CaldeTec.Core.Domain.TransportOrders.TransportOrder, TransportOrderModel>();
            _transportOrderModelFactory.PrepareTransportOrderModelForInsertModal(model, transportOrder);
            model.IsInEdit = true;

            // Vehicle type id 2 in the request preselects HasTrailer for the new vehicle form.
            if (model.TransportRequestModel.TransportVehicleTypeId == 2)
            {
                model.NewTransportOrderVehicleModel.HasTrailer = true;
            }

            ViewBag.AddScript = true;
            return PartialView("~/Views/TransportOrder/_InsertOrderVehicleModalPartial.cshtml", model);
        }

        /// <summary>
        /// Grid delete for one order vehicle. On success it re-renders the vehicle grid for the
        /// order; on failure it returns the localized error text as plain content.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderVehicleDelete(GridCommand command, int transportOrderId, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderVehicles))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderVehicles"));
            }

            var transportOrderVehicle = _transportOrderVehicleService.GetTransportOrderVehicleById(id);
            // Admins and operational users skip the company check. A missing vehicle also skips it
            // and falls through to the removal, which then reports not found.
            if (transportOrderVehicle != null && !_workContext.CurrentUser.IsSystemAdmin() && !_workContext.CurrentUser.IsOperational() &&
                transportOrderVehicle.TransportOrder.ContractorCompanyId != _workContext.CurrentUser.CompanyId &&
                transportOrderVehicle.TransportOrder.CarrierCompanyId != _workContext.CurrentUser.CompanyId)
                return Content(_localizationService.GetResource("Web.TransportOrders.NotFound"));

            var removedResult = RemoveAssignedTransportOrderVehicle(transportOrderId, id);
            if (!removedResult.Item1)
            {
                // Item2 is a resource key, so it is translated before it is returned.
                return Content(_localizationService.GetResource(removedResult.Item2));
            }

            return TransportOrderVehicleList(command, transportOrderId);
        }

        /// <summary>
        /// Returns success and a resource key. The order, the default status and the vehicle are
        /// all checked before anything is written, so a missing default status aborts the call with
        /// no changes made.
        /// </summary>
        private Tuple<bool, string> RemoveAssignedTransportOrderVehicle(int transportOrderId, int transportOrderVehicleId)
        {
            var transportOrder = _transportOrderService.GetTransportOrderById(transportOrderId);

            if (transportOrder == null || transportOrder.IsDeleted)
            {
                return new Tuple<bool, string>(false, "Web.TransportOrders.NotFound");
            }

            var defaultTransportOrderStatus =
                _transportOrderStatusService.GetAllTransportOrderStatus(isDefaultStatus: true).FirstOrDefault();
            if (defaultTransportOrderStatus == null)
            {
                return new Tuple<bool, string>(false, "Web.TransportOrderStatus.NoDefaultFound");
            }

            var transportOrderVehicle =
                _transportOrderVehicleService.GetTransportOrderVehicleById(transportOrderVehicleId);
            if (transportOrderVehicle == null || transportOrderVehicle.IsDeleted)
            {
                return new Tuple<bool, string>(false, "Web.TransportVehicle.Errors.TransportVehicleNotFound");
            }

            // These values are read before the delete so that the activity log at the end still
            // has them.
            var orderNumber = transportOrderVehicle.TransportOrder.TransportOrderNumber;
            var vehiclePlate = transportOrderVehicle.TransportVehicle.VehiclePlateNumber;
            var driverFullName = transportOrderVehicle.DriverUser.GetFullName();

            _transportOrderVehicleService.DeleteTransportOrderVehicle(transportOrderVehicle, false);

            var transportVehicle = _transportVehicleService
                .Get(x => x.Id == transportOrderVehicle.TransportVehicleId)
                .FirstOrDefault();
            try
            {
                // The vehicle is set to status 6. If the lookup found no vehicle, the resulting
                // exception is caught and removal continues.
                transportVehicle.TransportVehicleStatusId = 6;
                _transportVehicleService.UpdateTransportVehicle(transportVehicle);
            }
            catch { }


            // Only live routes of this order vehicle are deleted.
            var transportOrderVehicleRouteList = transportOrderVehicle.TransportOrderVehicleRoutes
                .Where(x => x.IsDeleted == false);

            foreach (var transportOrderVehicleRoute in transportOrderVehicleRouteList)
            {
                _transportOrderVehicleRouteService.DeleteTransportOrderVehicleRoute(transportOrderVehicleRoute, false);
            }

            //update transport order status
            var otherAssignedVehicleNull =
                transportOrder.TransportOrderVehicles.Where(x => x.IsDeleted == false).FirstOrDefault();
            // This relies on the order's vehicle collection already showing the deleted row as
            // deleted. If no live vehicle is left, the order returns to the default status and is
            // stamped with the current user.
            if (otherAssignedVehicleNull == null)
            {
                transportOrder.TransportOrderStatusId = defaultTransportOrderStatus.Id;
                transportOrder.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                //record transport order status history
                var transportOrderHistory = new TransportOrderHistory
                {
                    TransportOrderId = transportOrder.Id,
                    TransportOrderStatusId = defaultTransportOrderStatus.Id,
                    TransportOrderStatusChangeDate = DateTime.Now,
                    UserId = _workContext.CurrentUser.Id
                };

                // The order is saved before its history row, which records the same default
                // status, time and user.
                _transportOrderService.UpdateTransportOrder(transportOrder);
                _transportOrderHistoryService.InsertTransportOrderHistory(transportOrderHistory);
            }

            //delete possible waybill records
            var transportOrderWaybill = _transportOrderWaybillService
                .Get(x => x.TransportOrderId == transportOrderId
                          && x.IsDeleted == false
                          && x.TransportOrderVehicleId == transportOrderVehicleId)
                .FirstOrDefault();

            // Only the first live waybill of this vehicle on this order is deleted.
            if (transportOrderWaybill != null)
            {
                _transportOrderWaybillService.DeleteTransportOrderWaybill(transportOrderWaybill, false);
            }

            //check the assigned vehicle satisfy the customer settings
            _eventPublisher.Publish(new TransportOrderVehicleSuitableEvent(transportOrderVehicle.TransportVehicle));


            //ACTIVITY LOG
            this.InsertActivityForTransportOrderVehicleRemoved(orderNumber, vehiclePlate, driverFullName);
            // "OK" is the success key, and callers here check only Item1.
            return new Tuple<bool, string>(true, "OK");
        }

        /// <summary>
        /// The three values fill the localized activity template under the vehicle-delete log type.
        /// </summary>
        private void InsertActivityForTransportOrderVehicleRemoved(string orderNumber, string vehiclePlate, string driverFullName)
        {
            _userActivityService.InsertActivity(
                SystemActivityLogTypes.TransportOrderVehicleDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportOrderVehicle.Delete"),
                orderNumber, vehiclePlate, driverFullName);
        }

        /// <summary>
        /// Edit page for the vehicle assigned to an order, looked up by order number. It redirects
        /// home when the order is missing, belongs to another company (unless the user is an admin
        /// or operational user), or has no live vehicle.
        /// </summary>
        public ActionResult UpdateAssignedTransportOrderVehicle(string transportOrderNumber)
        {
            CaldeTec.Core.Domain.TransportOrders.TransportOrder transportOrder = this._transportOrderService.GetTransportOrderByNumber(transportOrderNumber);
            if (transportOrder == null)
                return this.RedirectToRoute("HomePage");

            if (!_workContext.CurrentUser.IsSystemAdmin() && !_workContext.CurrentUser.IsOperational() &&
                transportOrder.ContractorCompanyId != _workContext.CurrentUser.CompanyId &&
                transportOrder.CarrierCompanyId != _workContext.CurrentUser.CompanyId)
                return this.RedirectToRoute("HomePage");

            var myTransportOrderVehicles = transportOrder.TransportOrderVehicles;
            // Both the empty collection and the collection with only deleted rows redirect home.
            // The second case is caught by the live-vehicle check below.
            if (myTransportOrderVehicles.Count <= 0)
                return this.RedirectToRoute("HomePage");

            var myTransportOrderVehicle = myTransportOrderVehicles.FirstOrDefault(x => x.IsDeleted == false);
            if (myTransportOrderVehicle == null)
                return this.RedirectToRoute("HomePage");

            var model = new TransportOrderVehicleUpdateModel
            {
                TransportOrderId = transportOrder.Id,
                TransportOrderNumber = transportOrder.TransportOrderNumber,
                TransportVehicleTypeName = myTransportOrderVehicle.TransportVehicle.TransportVehicleType.VehicleTypeDescription,
                TransportVehicleBoxTypeName = myTransportOrderVehicle.TransportVehicle.TransportVehicleBoxType.BoxType,
                TransportVehicleId = myTransportOrderVehicle.TransportVehicleId,
                FirstDriverId = myTransportOrderVehicle.DriverUserId
            };

            // The second driver is optional and stays at the model default when it is absent.
            if (myTransportOrderVehicle.SecondDriverUserId != null)
                model.SecondDriverId = myTransportOrderVehicle.SecondDriverUserId.Value;

            // Uses the first live waybill whose order vehicle is also live, so waybills of removed
            // vehicles are ignored.
            var myWaybill = transportOrder.TransportOrderWaybills.FirstOrDefault(x => x.IsDeleted == false && x.TransportOrderVehicle.IsDeleted == false);
            if (myWaybill != null)
            {
                if (myWaybill.VehicleLeaveKM.HasValue)
                    model.LeaveKm = myWaybill.VehicleLeaveKM.Value;
                model.TransportOrderWaybillNumber = myWaybill.WaybillNumber;
                // The waybill series comes from the request's first loading destination, so one
                // must exist whenever a waybill is present.
                model.TransportDestinationWaybillSeries = transportOrder.TransportRequest.TransportRequestDestinations.Where(x => x.TransportDestination.IsLoadingDestination).FirstOrDefault().TransportDestination.WaybillSeries;
                model.WaybillTypeId = myWaybill.WaybillTypeId;
            }
            this.LoadAvailableEntitiesForTransportOrderVehicleUpdateModel(model, transportOrder);
            return this.View(model);
        }
    }
}
