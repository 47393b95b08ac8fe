/*
 * Serves the grid and page actions for routes and materials of transport order vehicles, and for
 * vehicle return load plans. Every action first checks a permission through _permissionService. It
 * then loads entities through services and maps them between domain and view models with ToModel
 * and ToEntity. Every write is followed by a user activity entry. Each grid update action saves
 * the edited row and then answers with its matching list action, so the list and update actions
 * must keep the same filter parameters. Route updates also write route history and recompute the
 * parent order's status when the route status changes. Return load plan pages only serve plans
 * whose vehicle belongs to the current user's company.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportOrders;
using Telerik.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        /// <summary>
        /// Check assigned
        /// </summary>
        /// <param name="transportVehicleId">Transport Vehicle ID</param>
        /// <returns>Json</returns>
        [HttpPost]
        public ActionResult TransportVehicleCheckAssigned(int transportVehicleId)
        {
            // The defaults describe the denied case. If authorization fails, the JSON carries
            // success false and the no-access text, formatted with the permission name.
            var success = false;
            var error = String.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderVehicles");
            // message is a boolean, not text. It ends up true only when at least one transport
            // order vehicle record refers to this vehicle.
            var message = false;

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderVehicles))
            {
                var transportVehicle = _transportVehicleService.GetTransportVehicleById(transportVehicleId);

                if (transportVehicle != null)
                {
                    // Only existence matters, so FirstOrDefault keeps at most one match. The
                    // vehicle id is passed to the service as a filter.
                    var transportOrderVehicles = _transportOrderVehicleService.GetAllTransportOrderVehicles(transportVehicleId: transportVehicleId).FirstOrDefault();

                    success = true;
                    // error is cleared only on the found path. A missing vehicle keeps success
                    // false and replaces the no-access text with the not-found text.
                    error = "";
                    message = transportOrderVehicles != null;
                }
                else
                {
                    error = _localizationService.GetResource("Web.TransportVehicles.NotFound");
                }
            }

            // All three outcomes (denied, not found, checked) return the same anonymous shape, so
            // the caller always receives success, error and message.
            return Json(new { success, error, message });
        }

        #region Transport Order Vehicle Routes

        #region List

        /// <summary>
        /// Transport Order Vehicle Route List
        /// </summary>
        /// <param name="command">Grid command</param>
        /// <param name="transportOrderVehicleId">Transport Order Vehicle ID</param>
        /// <returns>List of transport order vehicle route</returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderVehicleRouteList(GridCommand command, int transportOrderVehicleId)
        {
            // Grid callbacks answer a failed permission check with plain text content rather than
            // the access-denied view used by page actions.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderVehicleRoutes))
            {
                return Content(String.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderVehicleRoutes"));
            }

            // GridCommand.Page counts from 1 while the service takes a 0-based pageIndex, hence
            // the subtraction. For example, Page 3 with PageSize 10 asks for index 2, the rows
            // numbered 21 to 30.
            var routes = _transportOrderVehicleRouteService.GetAllTransportOrderVehicleRoutes(transportOrderVehicleId: transportOrderVehicleId,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize);
            // Total is routes.TotalCount, the count across all pages, so the grid can size its
            // pager while Data holds only the requested page.
            var gridModel = new GridModel<TransportOrderVehicleRouteModel>
            {
                Data = routes.Select(x =>
                {
                    return x.ToModel<TransportOrderVehicleRouteModel>();
                }),
                Total = routes.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Update transport order vehicle route
        /// </summary>
        /// <param name="command">Grid command</param>
        /// <param name="transportOrderVehicleId">Transport Order Vehicle ID</param>
        /// <param name="model">Transport order vehicle route model</param>
        /// <returns>List of transport order vehicle route</returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderVehicleRouteUpdate(GridCommand command, int transportOrderVehicleId, TransportOrderVehicleRouteModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderVehicleRoutes))
            {
                return Content(String.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderVehicleRoutes"));
            }

            // The order comes from the posted model.TransportOrderId, not from the route. It must
            // exist before anything is written, because it may be updated below when route
            // statuses change.
            var transportOrder = _transportOrderService.GetTransportOrderById(model.TransportOrderId);

            if (transportOrder is null)
            {
                return Content(_localizationService.GetResource("Web.TransportOrders.NotFound"));
            }

            // The route to update is reloaded by model.Id. A missing route ends the request with
            // its own not-found text before any write.
            var transportOrderVehicleRoute = _transportOrderVehicleRouteService.GetTransportOrderVehicleRouteById(model.Id);

            if (transportOrderVehicleRoute is null)
            {
                return Content(_localizationService.GetResource("Web.TransportOrders.Vehicles.Routes.NotFound"));
            }

            // The stored status is captured before ToEntity overwrites the entity with posted
            // values. Without this capture, the comparison below would always see the new status
            // and no change would be detected.
            var currentTransportStatusId = transportOrderVehicleRoute.TransportStatusId;
            transportOrderVehicleRoute = model.ToEntity(transportOrderVehicleRoute);
            // The route is saved whether or not its status changed. History and order status are
            // touched only on a change.
            _transportOrderVehicleRouteService.UpdateTransportOrderVehicleRoute(transportOrderVehicleRoute);

            // History is written only when a status was posted and it differs from the stored one.
            // A posted null status never changes history or the order.
            if (model.TransportStatusId.HasValue && currentTransportStatusId != model.TransportStatusId)
            {
                // The history row stores the new status id, the current time and the current user.
                var transportOrderVehicleRouteHistory = new TransportOrderVehicleRouteHistory
                {
                    TransportOrderVehicleRouteId = model.Id,
                    NewTransportStatusId = model.TransportStatusId.Value,
                    TransportStatusChangeDate = DateTime.Now,
                    UserId = _workContext.CurrentUser.Id
                };
                _transportOrderVehicleRouteHistoryService.InsertTransportOrderVehicleRouteHistory(transportOrderVehicleRouteHistory);

                // After the save, every route of the whole order (across all its vehicles) is
                // reloaded, so the status just written is counted.
                var transportOrderVehicleRoutes = _transportOrderVehicleRouteService.GetAllTransportOrderVehicleRoutes(transportOrderId: model.TransportOrderId);
                // Completion is read from each route's TransportStatus.IsCompletedStatus.
                var transportOrderVehicleRoutesCompleted = transportOrderVehicleRoutes.Where(x => x.TransportStatus.IsCompletedStatus);

                // Route counts pick one of three branches: all completed, none completed, or a
                // mix. With 4 routes, 4 completed runs the first branch, 0 completed runs the
                // second, and 2 completed falls to the else. An order whose reload returns no
                // routes also takes the first branch, because 0 equals 0.
                if (transportOrderVehicleRoutes.Count == transportOrderVehicleRoutesCompleted.Count())
                {
                    // The status applied is the first one GetAllTransportOrderStatus returns. This
                    // branch skips the order update and history entirely if that call yields
                    // nothing.
                    var transportOrderStatusCompleted = _transportOrderStatusService.GetAllTransportOrderStatus().FirstOrDefault();

                    if (transportOrderStatusCompleted != null)
                    {
                        // The order records the new status id and the user who set it. A
                        // TransportOrderHistory row then logs the same status with the current
                        // time.
                        transportOrder.TransportOrderStatusId = transportOrderStatusCompleted.Id;
                        transportOrder.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                        _transportOrderService.UpdateTransportOrder(transportOrder);

                        var transportOrderHistory = new TransportOrderHistory
                        {
                            TransportOrderId = transportOrder.Id,
                            TransportOrderStatusId = transportOrderStatusCompleted.Id,
                            TransportOrderStatusChangeDate = DateTime.Now,
                            UserId = _workContext.CurrentUser.Id
                        };
                        _transportOrderHistoryService.InsertTransportOrderHistory(transportOrderHistory);
                    }
                }
                else if (transportOrderVehicleRoutes.Count != transportOrderVehicleRoutesCompleted.Count() && !transportOrderVehicleRoutesCompleted.Any())
                {
                    // Takes the first status returned by GetAllTransportOrderStatus, and queries
                    // it again for the history row below.
                    transportOrder.TransportOrderStatusId = _transportOrderStatusService.GetAllTransportOrderStatus().FirstOrDefault().Id;
                    transportOrder.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                    _transportOrderService.UpdateTransportOrder(transportOrder);

                    var transportOrderHistory = new TransportOrderHistory
                    {
                        TransportOrderId = transportOrder.Id,
                        TransportOrderStatusId = _transportOrderStatusService.GetAllTransportOrderStatus().FirstOrDefault().Id,
                        TransportOrderStatusChangeDate = DateTime.Now,
                        UserId = _workContext.CurrentUser.Id
                    };
                    _transportOrderHistoryService.InsertTransportOrderHistory(transportOrderHistory);
                }
                else
                {
                    // Mixed case, where some routes are completed and others not. The order and a
                    // new history row receive the first returned status, as in the branches above.
                    transportOrder.TransportOrderStatusId = _transportOrderStatusService.GetAllTransportOrderStatus().FirstOrDefault().Id;
                    transportOrder.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                    _transportOrderService.UpdateTransportOrder(transportOrder);

                    var transportOrderHistory = new TransportOrderHistory
                    {
                        TransportOrderId = transportOrder.Id
                    };
                    transportOrderHistory.TransportOrderStatusId = _transportOrderStatusService.GetAllTransportOrderStatus().FirstOrDefault().Id;
                    transportOrderHistory.TransportOrderStatusChangeDate = DateTime.Now;
                    transportOrderHistory.UserId = _workContext.CurrentUser.Id;
                    _transportOrderHistoryService.InsertTransportOrderHistory(transportOrderHistory);
                }
            }

            // The activity entry reads the order number, vehicle plate and status description
            // through the route's navigation properties after the update. The status description
            // is read null-conditionally, so a route without a status still logs.
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderVehicleRouteUpdate.SystemKeyword, 
                _localizationService.GetResource("ActivityLog.TransportOrderVehicleRoute.Update"), 
                transportOrderVehicleRoute.TransportOrder.TransportOrderNumber,
                transportOrderVehicleRoute.TransportOrderVehicle.TransportVehicle.VehiclePlateNumber,
                transportOrderVehicleRoute.TransportStatus?.TransportStatusDescription);

            // Returns the refreshed grid page by reusing the list action with the same command, so
            // its permission check and paging apply again.
            return TransportOrderVehicleRouteList(command, transportOrderVehicleId);
        }

        #endregion

        #endregion

        #region Transport Order Vehicle Materials

        #region List

        /// <summary>
        /// Transport Order Vehicle Material List
        /// </summary>
        /// <param name="command">Grid command</param>
        /// <param name="transportOrderVehicleId">Transport Order Vehicle ID</param>
        /// <param name="transportRequestDestinationId">Transport Request Destination ID</param>
        /// <returns>List of transport order vehicle material</returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderVehicleMaterialList(GridCommand command, int transportOrderVehicleId, int transportRequestDestinationId)
        {
            // Same plain-text denial as the route grid, using the materials permission name.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderVehicleMaterials))
            {
                return Content(String.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderVehicleMaterials"));
            }

            // Unlike the route list, no pageIndex or pageSize is forwarded from command. The rows
            // are filtered only by order vehicle and request destination.
            var materials = _transportOrderVehicleMaterialService.GetAllTransportOrderVehicleMaterials(transportOrderVehicleId: transportOrderVehicleId,
                transportRequestDestinationId: transportRequestDestinationId);
            // Total is taken from materials.TotalCount, as in the route grid.
            var gridModel = new GridModel<TransportOrderVehicleMaterialModel>
            {
                Data = materials.Select(x =>
                {
                    return x.ToModel<TransportOrderVehicleMaterialModel>();
                }),
                Total = materials.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Update transport order vehicle material
        /// </summary>
        /// <param name="command">Grid command</param>
        /// <param name="transportOrderVehicleId">Transport Order Vehicle ID</param>
        /// <param name="transportRequestDestinationId">Transport Request Destination ID</param>
        /// <param name="model">Transport order vehicle material model</param>
        /// <returns>List of transport order vehicle material</returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderVehicleMaterialUpdate(GridCommand command, int transportOrderVehicleId, int transportRequestDestinationId, TransportOrderVehicleMaterialModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderVehicleMaterials))
            {
                return Content(String.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderVehicleMaterials"));
            }

            // The order, the order vehicle and the request destination material are each loaded to
            // confirm they exist and to supply text for the activity log. The first one missing
            // ends the request with its own not-found text, before any write.
            var transportOrder = _transportOrderService.GetTransportOrderById(model.TransportOrderId);

            if (transportOrder is null)
            {
                return Content(_localizationService.GetResource("Web.TransportOrders.NotFound"));
            }

            var transportOrderVehicle = _transportOrderVehicleService.GetTransportOrderVehicleById(model.TransportOrderVehicleId);

            if (transportOrderVehicle is null)
            {
                return Content(_localizationService.GetResource("Web.TransportOrders.Vehicles.NotFound"));
            }

            var transportRequestDestinationMaterial = _transportRequestDestinationService.GetTransportRequestDestinationMaterialById(model.TransportRequestDestinationMaterialId);

            if (transportRequestDestinationMaterial is null)
            {
                return Content(_localizationService.GetResource("Web.TransportRequests.Destinations.Materials.NotFound"));
            }

            // The material row itself is loaded last, by model.Id. ToEntity then copies the posted
            // fields onto it before it is saved.
            var transportOrderVehicleMaterial = _transportOrderVehicleMaterialService.GetTransportOrderVehicleMaterialById(model.Id);

            if (transportOrderVehicleMaterial is null)
            {
                return Content(_localizationService.GetResource("Web.TransportOrders.Vehicles.Materials.NotFound"));
            }

            transportOrderVehicleMaterial = model.ToEntity(transportOrderVehicleMaterial);
            _transportOrderVehicleMaterialService.UpdateTransportOrderVehicleMaterial(transportOrderVehicleMaterial);

            // The log arguments come from the entities loaded above: order number, vehicle plate,
            // destination name and material description.
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderVehicleMaterialUpdate.SystemKeyword, 
                _localizationService.GetResource("ActivityLog.TransportOrderVehicleMaterial.Update"), 
                transportOrder.TransportOrderNumber,
                transportOrderVehicle.TransportVehicle.VehiclePlateNumber,
                transportRequestDestinationMaterial.TransportRequestDestination.TransportDestination.DestinationName,
                transportRequestDestinationMaterial.Material.MaterialDescription);

            // Rebinds the grid through the list action with the same vehicle and destination
            // filters, so the response shows the updated rows.
            return TransportOrderVehicleMaterialList(command, transportOrderVehicleId, transportRequestDestinationId);
        }

        #endregion

        #endregion

        #region Return Load Plan

        /// <summary>
        /// Return load plan
        /// </summary>
        /// <returns>View</returns>
        public ActionResult ReturnLoadPlan()
        {
            // Page actions answer a failed permission check with the access-denied view, unlike
            // the grid callbacks, which return text.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleReturnLoadPlan))
                return AccessDeniedView();

            var model = new TransportVehicleReturnLoadPlanListModel();
            // The factory prepares the empty list model before the view renders it. The grid rows
            // come from ReturnLoadPlanList.
            _transportVehicleModelFactory.PrepareTransportVehicleReturnLoadPlanListModel(model);

            return View(model);
        }

        /// <summary>
        /// Return load plan list
        /// </summary>
        /// <param name="command">Grid command</param>
        /// <param name="model">List model</param>
        /// <returns>Json</returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult ReturnLoadPlanList(GridCommand command, TransportVehicleReturnLoadPlanListModel model)
        {
            // Same permission as the page, with a text denial for the grid.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleReturnLoadPlan))
            {
                return Content(String.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportVehicleReturnLoadPlan"));
            }

            // The company filter always comes from the current user and never from the posted
            // model, so only that company's plans are listed. Every other filter is a Search field
            // of the posted model. No paging values from command are passed.
            var returnLoadPlans = _transportVehicleReturnLoadPlanService.GetAllTransportVehicleReturnLoadPlans(
                companyId: _workContext.CurrentUser.CompanyId, availabilityDateTimeFrom: model.SearchAvailabilityDateTimeFrom, availabilityDateTimeTo: model.SearchAvailabilityDateTimeTo, currentTransportOrderId: model.SearchCurrentTransportOrderId, returnTransportDestinationId: model.SearchReturnTransportDestinationId, returnTransportOrderId: model.SearchReturnTransportOrderId, transportOrderVehicleId: model.SearchTransportOrderVehicleId, transportVehicleId: model.SearchTransportVehicleId);

            var gridModel = new GridModel<TransportVehicleReturnLoadPlanModel>
            {
                Data = returnLoadPlans.Select(x =>
                {
                    // Each row is mapped and then completed by the factory with true as the second
                    // argument. The detail and edit pages pass false.
                    var m = x.ToModel<TransportVehicleReturnLoadPlanModel>();
                    _transportVehicleModelFactory.PrepareTransportVehicleReturnLoadPlanModel(m, true);
                    return m;
                }),
                Total = returnLoadPlans.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Return load plan detail
        /// </summary>
        /// <param name="id">Transport Vehicle Return Load Plan ID</param>
        /// <returns>View</returns>
        public ActionResult ReturnLoadPlanDetail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleReturnLoadPlan))
                return AccessDeniedView();

            // A missing plan redirects to the list page, just as a plan from another company does
            // below, so both cases look the same to the user.
            var returnLoadPlan = _transportVehicleReturnLoadPlanService.GetTransportVehicleReturnLoadPlanById(id);

            if (returnLoadPlan is null)
            {
                return RedirectToAction("ReturnLoadPlan");
            }

            // Ownership is decided by the company of the plan's TransportVehicle, compared with
            // the current user's company.
            if (returnLoadPlan.TransportVehicle.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                return RedirectToAction("ReturnLoadPlan");
            }

            // Detail and edit prepare the model in the same way and differ only in the view they
            // render.
            var model = returnLoadPlan.ToModel<TransportVehicleReturnLoadPlanModel>();
            _transportVehicleModelFactory.PrepareTransportVehicleReturnLoadPlanModel(model, false);

            return View(model);
        }

        /// <summary>
        /// Edit return load plan
        /// </summary>
        /// <param name="id">Transport Vehicle Return Load Plan ID</param>
        /// <returns>View</returns>
        public ActionResult ReturnLoadPlanEdit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleReturnLoadPlan))
                return AccessDeniedView();

            // The same lookup and company check as the detail page guard the edit form.
            var returnLoadPlan = _transportVehicleReturnLoadPlanService.GetTransportVehicleReturnLoadPlanById(id);

            if (returnLoadPlan is null)
            {
                return RedirectToAction("ReturnLoadPlan");
            }

            if (returnLoadPlan.TransportVehicle.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                return RedirectToAction("ReturnLoadPlan");
            }

            var model = returnLoadPlan.ToModel<TransportVehicleReturnLoadPlanModel>();
            _transportVehicleModelFactory.PrepareTransportVehicleReturnLoadPlanModel(model, false);

            return View(model);
        }

        /// <summary>
        /// Edit return load plan
        /// </summary>
        /// <param name="model">Transport Vehicle Return Load Plan model</param>
        /// <returns>View</returns>
        [FormValueRequired("save")]
        [HttpPost]
        public ActionResult ReturnLoadPlanEdit(TransportVehicleReturnLoadPlanModel model)
        {
            // FormValueRequired("save") routes a POST here only when the form carries a save
            // value.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleReturnLoadPlan))
                return AccessDeniedView();

            // The plan is reloaded by the posted model.Id and the company check is repeated. A
            // posted id belonging to another company is redirected before any change.
            var returnLoadPlan = _transportVehicleReturnLoadPlanService.GetTransportVehicleReturnLoadPlanById(model.Id);

            if (returnLoadPlan is null)
            {
                return RedirectToAction("ReturnLoadPlan");
            }

            if (returnLoadPlan.TransportVehicle.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                return RedirectToAction("ReturnLoadPlan");
            }

            // Invalid input writes nothing and redisplays the form.
            if (ModelState.IsValid)
            {
                returnLoadPlan = model.ToEntity(returnLoadPlan);
                // Saving through this form always marks the return load as assigned, whatever the
                // posted model held.
                returnLoadPlan.ReturnLoadAssigned = true;
                _transportVehicleReturnLoadPlanService.UpdateTransportVehicleReturnLoadPlan(returnLoadPlan);

                // The log reads the current order number, the vehicle plate and the full name of
                // the order vehicle's driver, all through navigation properties of the updated
                // plan.
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleReturnLoadPlanUpdate.SystemKeyword, 
                    _localizationService.GetResource("ActivityLog.TransportVehicleReturnLoadPlan.Update"),
                    returnLoadPlan.CurrentTransportOrder.TransportOrderNumber,
                    returnLoadPlan.TransportVehicle.VehiclePlateNumber,
                    returnLoadPlan.TransportOrderVehicle.DriverUser.GetFullName());

                // The success notice is set before redirecting back to the list page.
                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleReturnLoadPlan.Update"), true);

                return RedirectToAction("ReturnLoadPlan");
            }
            else
            {
                // The factory runs again on the posted model so the redisplayed view gets its
                // supporting data back.
                _transportVehicleModelFactory.PrepareTransportVehicleReturnLoadPlanModel(model, false);
                return View(model);
            }
        }

        #region Find loads

        /// <summary>
        /// Find return loads
        /// </summary>
        /// <returns>View</returns>
        public ActionResult FindReturnLoad()
        {
            // The return-load search page uses the return load plan permission.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleReturnLoadPlan))
                return AccessDeniedView();

            var model = new FindReturnLoadListModel();
            // The order model factory, not the vehicle factory, prepares this list model.
            _transportOrderModelFactory.PrepareFindReturnLoadListModel(model);

            return View(model);
        }

        #endregion

        #endregion
    }
}
