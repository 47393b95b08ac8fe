/*
 * Handles the form post that changes the vehicle, drivers, waybill and leave kilometres on a
 * transport order. After checks on permission, order access and the posted model, it takes the
 * order's first non-deleted vehicle assignment and waybill and validates the chosen drivers. If
 * the same vehicle is kept, those records are edited in place. Otherwise the old assignment and
 * waybill are flagged deleted, and a new assignment is built with route entries, route history,
 * material lines and a waybill. Invalid input re-renders the form after the private loader refills
 * its lists; success logs an activity and redirects to the order's detail page.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Security;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Controllers {

    public partial class TransportOrderController : BaseSystemController {

        [HttpPost]
        public ActionResult UpdateAssignedTransportOrderVehicle(TransportOrderVehicleUpdateModel model) {
            // The permission check runs before anything is loaded, and failure returns plain text
            // content, as every early exit below does, rather than an error status.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderVehicles)) {
                return Content(String.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderVehicles"));
            }

            var transportOrder = _transportOrderService.GetTransportOrderByNumber(model.TransportOrderNumber);
            // Users who are neither system admin nor operational may only touch orders where their
            // company is the contractor or the carrier; a missing, deleted or foreign order all
            // give the same not-found text.
            if (transportOrder == null || transportOrder.IsDeleted ||
                (!_workContext.CurrentUser.IsSystemAdmin() && !_workContext.CurrentUser.IsOperational() &&
                 transportOrder.ContractorCompanyId != _workContext.CurrentUser.CompanyId &&
                 transportOrder.CarrierCompanyId != _workContext.CurrentUser.CompanyId)) {
                return Content(_localizationService.GetResource("Web.TransportOrders.NotFound"));
            }

            // ModelState is checked only after the order is loaded because refilling the form's
            // vehicle list needs that order.
            if (!ModelState.IsValid) {
                LoadAvailableEntitiesForTransportOrderVehicleUpdateModel(model, transportOrder);
                return View(model);
            }

            // Only the first non-deleted assignment is used; if several exist, the rest are left
            // as they are.
            var transportOrderVehicle = transportOrder.TransportOrderVehicles.FirstOrDefault(x => !x.IsDeleted);
            if (transportOrderVehicle == null) {
                return Content(_localizationService.GetResource("Web.TransportVehicle.Errors.TransportVehicleNotFound"));
            }

            var transportVehicle = transportOrderVehicle.TransportVehicle;
            if (transportVehicle == null) {
                return Content(_localizationService.GetResource("Web.TransportVehicle.Errors.TransportVehicleNotFound"));
            }

            // The waybill is chosen by deleted flags alone: it must be non-deleted and linked to a
            // non-deleted assignment, not matched to the assignment picked above.
            var transportOrderWaybill = transportOrder.TransportOrderWaybills.FirstOrDefault(x => !x.IsDeleted && !x.TransportOrderVehicle.IsDeleted);
            if (transportOrderWaybill == null) {
                return Content(_localizationService.GetResource("Web.TransportOrderWaybill.Errors.TransportOrderWaybillNotFound"));
            }

            // The first driver is always included and the second only when posted; for example
            // FirstDriverId 12 and SecondDriverId 15 give [12, 15], and a null second driver gives
            // [12].
            IList<int> driverIds = new List<int>();
            driverIds.Add(model.FirstDriverId);
            if (model.SecondDriverId != null) {
                driverIds.Add(model.SecondDriverId.Value);
            }

            IList<User> driverUsers = _userService.GetUsersByIds(driverIds.ToArray());
            // Only an empty result stops here; if just one of two ids is found, the count is 1 and
            // only the returned user goes through the loop below.
            if (driverUsers.Count <= 0) {
                return Content(_localizationService.GetResource("Web.Users.NotFound"));
            }

            // Any returned user that is deleted or not flagged as a truck driver rejects the whole
            // request.
            foreach (var driverUser in driverUsers) {
                if (driverUser.IsDeleted || !driverUser.IsTruckDriver) {
                    return Content(_localizationService.GetResource("Web.Users.NotFound.Or.NotDriver"));
                }
            }

            // Same vehicle: the existing waybill, vehicle and assignment are edited in place, and
            // only the waybill is passed to a service update call.
            if (transportVehicle.Id == model.TransportVehicleId) {
                transportOrderWaybill.WaybillTypeId = model.WaybillTypeId;
                transportOrderWaybill.WaybillNumber = model.TransportOrderWaybillNumber;
                transportOrderWaybill.VehicleLeaveKM = model.LeaveKm;
                transportOrderWaybill.UpdatedOn = DateTime.Now;
                transportOrderWaybill.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                // The vehicle's stored kilometres are overwritten with the leave kilometres from
                // the form.
                transportVehicle.VehicleKm = model.LeaveKm;
                transportVehicle.RecordUpdateDate = DateTime.Now;

                transportOrderVehicle.DriverUserId = model.FirstDriverId;
                transportOrderVehicle.SecondDriverUserId = model.SecondDriverId;
                transportOrderVehicle.RecordUpdateDate = DateTime.Now;

                _transportOrderWaybillService.UpdateTransportOrderWaybill(transportOrderWaybill);
            }
            else {
                // A different vehicle was chosen, so it must exist and not be deleted before the
                // old assignment is replaced.
                var transportVehicleNew = _transportVehicleService.GetTransportVehicleById(model.TransportVehicleId);
                if (transportVehicleNew == null || transportVehicleNew.IsDeleted) {
                    return Content(_localizationService.GetResource("Web.TransportVehicle.Errors.TransportVehicleNotFound"));
                }
                // Only non-deleted destinations of the order's request are kept, and this same
                // list drives both the loading-point lookup and the routes built below.
                List<TransportRequestDestination> transportRequestDestinations = transportOrder.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted).ToList();
                // The loading destination is one flagged as loading with route sequence 0; a
                // request without one stops here.
                TransportDestination loadingDestination = transportRequestDestinations.FirstOrDefault(x => x.TransportDestination.IsLoadingDestination && x.TransportationRouteSequence == 0)?.TransportDestination;
                if (loadingDestination == null) {
                    return Content(_localizationService.GetResource("Web.TransportDestionations.Errors.TransportDestinationNotFound"));
                }
                // The loading destination must carry a non-blank waybill series before a new
                // waybill is issued.
                if (String.IsNullOrWhiteSpace(loadingDestination.WaybillSeries)) {
                    return Content(_localizationService.GetResource("Web.TransportDestinations.Warnings.WaybillSeriesIsNullOrEmpty"));
                }
                int waybillNumberValue;
                // Regex.Match takes the first run of digits, so "AB000123C45" gives "000123",
                // which parses to 123; a number with no digits gives an empty match and a run too
                // long for Int32 also fails, both returning the form with a field error.
                if (!Int32.TryParse(Regex.Match(model.TransportOrderWaybillNumber, "\\d+").Value, out waybillNumberValue)) {
                    ModelState.AddModelError("TransportOrderWaybillNumber", _localizationService.GetResource("Web.TransportOrders.Errors.TransportOrderWaybillNumberMustContainDigits"));
                    LoadAvailableEntitiesForTransportOrderVehicleUpdateModel(model, transportOrder);
                    return View(model);
                }
                // Only the new vehicle's kilometres are set; the old vehicle's reading is not
                // changed in this branch.
                transportVehicleNew.VehicleKm = model.LeaveKm;

                // The old assignment and waybill are flagged deleted rather than removed, and the
                // waybill update call persists the waybill change.
                transportOrderVehicle.IsDeleted = true;
                transportOrderWaybill.IsDeleted = true;
                _transportOrderWaybillService.UpdateTransportOrderWaybill(transportOrderWaybill);

                // The new assignment keeps the planned loading date of the one it replaces and
                // records the current user and time as the assigner.
                var transportOrderVehicleNew = new TransportOrderVehicle() {
                    TransportVehicleId = transportVehicleNew.Id,
                    TransportOrderId = transportOrder.Id,
                    DriverUserId = driverUsers.FirstOrDefault(x => x.Id == model.FirstDriverId).Id,
                    VehicleAssignedByUserId = _workContext.CurrentUser.Id,
                    VehicleAssignedDate = DateTime.Now,
                    PlannedLoadingDate = transportOrderVehicle.PlannedLoadingDate
                };
                // Matching on the nullable SecondDriverId finds no user when it is null, so the
                // second driver stays unset.
                var secondDriverUserNew = driverUsers.FirstOrDefault(x => x.Id == model.SecondDriverId);
                if (secondDriverUserNew != null)
                    transportOrderVehicleNew.SecondDriverUserId = secondDriverUserNew.Id;
                // Routes, materials and the new waybill all take this assignment's Id, so it is
                // inserted before any of them.
                _transportOrderVehicleService.InsertTransportOrderVehicle(transportOrderVehicleNew);

                // The first status returned by the list call becomes the starting status of every
                // new route and of its history entry.
                var transportStatus = _transportStatusService.GetAllTransportStatus(null, true).FirstOrDefault();
                var transportOrderStatus = _transportOrderStatusService.GetAllTransportOrderStatus(null, true).FirstOrDefault();

                // One route is built per non-deleted destination, in list order; a request with
                // one loading and two unloading destinations gives three routes, three history
                // rows and two delivery numbers.
                for (int i = 0; i < transportRequestDestinations.Count; i++) {
                    TransportOrderVehicleRoute transportOrderVehicleRouteNew = new TransportOrderVehicleRoute() {
                        TransportOrderId = transportOrder.Id,
                        TransportOrderVehicleId = transportOrderVehicleNew.Id,
                        TransportRequestDestinationId = transportRequestDestinations[i].Id,
                        TransportStatusId = transportStatus.Id,
                        IsDeleted = false,
                        RecordUpdateDate = DateTime.Now,
                    };
                    // Only unloading-type destinations get a delivery number, and a fresh one is
                    // fetched for each such route.
                    if (transportRequestDestinations[i].TransportRequestDestinationType.IsUnloadingDestination)
                        transportOrderVehicleRouteNew.DeliveryNumber = _transportOrderVehicleRouteService.GetCurrentDeliveryNumber();
                    _transportOrderVehicleRouteService.InsertTransportOrderVehicleRoute(transportOrderVehicleRouteNew);


                    // The history row records the starting status under the current user and takes
                    // the route's Id, so it must follow the route insert.
                    TransportOrderVehicleRouteHistory transportOrderVehicleRouteHistoryNew = new TransportOrderVehicleRouteHistory() {
                        TransportOrderVehicleRouteId = transportOrderVehicleRouteNew.Id,
                        NewTransportStatusId = transportStatus.Id,
                        TransportStatusChangeDate = DateTime.Now,
                        UserId = _workContext.CurrentUser.Id
                    };
                    _transportOrderVehicleRouteHistoryService.InsertTransportOrderVehicleRouteHistory(transportOrderVehicleRouteHistoryNew);

                    // Each destination's non-deleted materials are copied field by field into
                    // material lines tied to the new assignment.
                    var transportOrderVehicleMaterialsNew = transportRequestDestinations[i].TransportRequestDestinationMaterials.Where(x => !x.IsDeleted).ToList();
                    for (int j = 0; j < transportOrderVehicleMaterialsNew.Count; j++) {
                        TransportOrderVehicleMaterial transportOrderVehicleMaterialNew = new TransportOrderVehicleMaterial() {
                            TransportOrderId = transportOrder.Id,
                            TransportOrderVehicleId = transportOrderVehicleNew.Id,
                            TransportRequestDestinationMaterialId = transportOrderVehicleMaterialsNew[j].Id,
                            LoadingTypeId = transportOrderVehicleMaterialsNew[j].LoadingTypeId,
                            SubLoadingTypeId = transportOrderVehicleMaterialsNew[j].SubLoadingTypeId,
                            PalletCount = transportOrderVehicleMaterialsNew[j].PalletCount,
                            Height = transportOrderVehicleMaterialsNew[j].Height,
                            Width = transportOrderVehicleMaterialsNew[j].Width,
                            Length = transportOrderVehicleMaterialsNew[j].Length,
                            Volume = transportOrderVehicleMaterialsNew[j].Volume,
                            ContainerCount = transportOrderVehicleMaterialsNew[j].ContainerCount,
                            OrderWeight = transportOrderVehicleMaterialsNew[j].OrderWeight,
                            AddedByUserId = _workContext.CurrentUser.Id,
                            RecordAddedDate = DateTime.Now,
                            IsDeleted = false,
                        };
                        _transportOrderVehicleMaterialService.InsertTransportOrderVehicleMaterial(transportOrderVehicleMaterialNew);
                    }
                }

                // The new waybill is tied to the new assignment and carries the posted type,
                // number and leave kilometres.
                TransportOrderWaybill transportOrderWaybillNew = new TransportOrderWaybill() {
                    TransportOrderId = transportOrder.Id,
                    TransportOrderVehicleId = transportOrderVehicleNew.Id,
                    WaybillTypeId = model.WaybillTypeId,
                    WaybillNumber = model.TransportOrderWaybillNumber,
                    VehicleLeaveKM = model.LeaveKm,
                    CreatedOn = DateTime.Now,
                    CreatedByUserId = _workContext.CurrentUser.Id
                };
                _transportOrderWaybillService.InsertTransportOrderWaybill(transportOrderWaybillNew);

                // The digits parsed earlier are stored on the loading destination, so
                // "AB000123C45" stores 123.
                loadingDestination.WaybillNumber = waybillNumberValue;
                _transportDestinationService.UpdateTransportDestination(loadingDestination);
            }

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportOrder.Update"), transportOrder.TransportOrderNumber);

            // Both branches end here; after the activity log, a success notification is queued and
            // the user is sent to the order's detail page.
            SuccessNotification(_localizationService.GetResource("Web.TransportOrder.Update"), true);
            return RedirectToAction("Detail", new { id = transportOrder.Id });
        }

        /// <summary>
        /// Refills the form's lists before each return View(model): waybill types, vehicles chosen
        /// for this order, and driver users, with the first and second driver lists filled by
        /// separate calls to the same factory method.
        /// </summary>
        private void LoadAvailableEntitiesForTransportOrderVehicleUpdateModel(TransportOrderVehicleUpdateModel model, TransportOrder transportOrder) {
            model.AvailableWaybillTypes = _transportOrderModelFactory.GetAvailableWaybillTypes();
            model.AvailableTransportVehicles = _transportOrderModelFactory.GetAvailableTransportVehicles(transportOrder);
            model.AvailableDriverUsers = _transportOrderModelFactory.GetAvailableDriverUsers();
            model.AvailableSecondDriverUsers = _transportOrderModelFactory.GetAvailableDriverUsers();
        }
    }
}
