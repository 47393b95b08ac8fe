/*
 * Transport order actions for attachments and vehicles: an attachment grid with soft delete,
 * upload registration that keeps one attachment per order, route and type, approval or rejection
 * of an attachment, a message to the carrier's administrators, a route list for the upload form
 * and a vehicle grid. Writes go through the attachment, route, order and history services,
 * followed by an activity log entry and user messages. Approving advances the attachment's route
 * and, once every route is completed, the order, with history rows for both. Form actions answer
 * JSON with success and message, where message holds an error text until success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.Security;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Users;
using CaldeTec.Services.Common;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Messages;
using System.Web.Mvc;
using CaldeTec.Web.Models.UserMessages;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Services.Media;

using CaldeTec.Services.Transport;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.Logging;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        /// <summary>
        /// Grid data for an order's attachments; the order is looked up first so that a missing
        /// order gets a not-found text instead of an empty grid.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderAttachmentList(GridCommand command, int transportOrderId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderAttachments))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderAttachments"));

            #region Request checking...
            TransportOrder transportOrder = _transportOrderService.GetTransportOrderById(transportOrderId);

            if (transportOrder == null)
                return Content(_localizationService.GetResource("Web.TransportOrders.NotFound"));
            #endregion Request checking...

            // Paging happens in the service, with the grid's one-based Page turned into a
            // zero-based index.
            var transportOrderAttachments = _transportOrderAttachmentService.GetAllTransportOrderAttachments(transportOrderId,
                pageIndex: command.Page - 1, pageSize: command.PageSize);

            var gridModel = new GridModel<TransportOrderAttachmentModel>
            {
                Data = transportOrderAttachments.Select(x => x.ToModel<TransportOrderAttachment, TransportOrderAttachmentModel>()),
                Total = transportOrderAttachments.TotalCount,
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Deletes one attachment and answers with the refreshed attachment grid for the same order
        /// and page.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderAttachmentDelete(GridCommand command, int id, int transportOrderId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderAttachments))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderAttachments"));

            #region Request checking...
            TransportOrder transportOrder = _transportOrderService.GetTransportOrderById(transportOrderId);

            if (transportOrder == null)
                return Content(_localizationService.GetResource("Web.TransportOrders.NotFound"));

            TransportOrderAttachment transportOrderAttachment = _transportOrderAttachmentService.GetTransportOrderAttachmentById(id);

            if (transportOrderAttachment == null)
                return Content(_localizationService.GetResource("Web.TransportOrderAttachments.NotFound"));
            #endregion Request checking...

            // The description is read before the delete because it is written into the activity
            // log afterwards.
            string description = transportOrderAttachment.Description;

            // DeletedUserId is set before the delete call, so it is already on the entity the
            // service receives.
            transportOrderAttachment.DeletedUserId = _workContext.CurrentUser.Id;
            _transportOrderAttachmentService.DeleteTransportOrderAttachment(transportOrderAttachment, false);

            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderAttachmentDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportOrderAttachment.Delete"), transportOrder.TransportOrderNumber, description);

            // Reuses the list action, so the response is the same permission-checked GridModel
            // JSON that the grid expects after a delete.
            return TransportOrderAttachmentList(command, transportOrderId);
        }

        /// <summary>
        /// Registers an uploaded attachment for an order. The response always holds success,
        /// message and transportOrderAttachmentId, and the id stays 0 on every failure path.
        /// </summary>
        [HttpPost]
        public ActionResult InsertTransportOrderAttachment(TransportOrderAttachmentModel model)
        {
            bool success = false;
            string message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderAttachments");
            int transportOrderAttachmentId = 0;

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderAttachments))
            {
                #region Request message checking
                TransportOrder transportOrder = _transportOrderService.GetTransportOrderById(model.TransportOrderId);

                if (transportOrder != null)
                {
                    // The attachment gets the first status returned for the flags (true, false,
                    // false). Without such a status nothing is saved and the
                    // DefaultStatus.NotFound text is returned.
                    var transportOrderAttachmentStatus = _transportOrderAttachmentStatusService.GetAllTransportOrderAttachmentStatus(true, false, false)
                        .FirstOrDefault();

                    if (transportOrderAttachmentStatus != null)
                    {
                        // At most one attachment is kept per order, vehicle route and attachment
                        // type. An existing one is overwritten by mapping the posted model onto
                        // it; otherwise a new entity is mapped from the model.
                        TransportOrderAttachment transportOrderAttachment =
                            _transportOrderAttachmentService.GetAllTransportOrderAttachments(model.TransportOrderId, transportOrderVehicleRouteId: model.TransportOrderVehicleRouteId,
                            transportOrderAttachmentTypeId: model.TransportOrderAttachmentTypeId).FirstOrDefault();

                        if (transportOrderAttachment == null)
                            transportOrderAttachment = model.ToEntity<TransportOrderAttachmentModel, TransportOrderAttachment>();
                        else
                            transportOrderAttachment = model.ToEntity<TransportOrderAttachmentModel, TransportOrderAttachment>(transportOrderAttachment);

                        // Status, uploader, time and IsDeleted are set after the mapping, so
                        // posted values cannot override them. A re-upload onto an existing record
                        // therefore resets it to the default status and marks it as not deleted.
                        transportOrderAttachment.TransportOrderAttachmentStatusId = transportOrderAttachmentStatus.Id;
                        transportOrderAttachment.UserId = _workContext.CurrentUser.Id;
                        transportOrderAttachment.DateOfAttachment = DateTime.Now;
                        transportOrderAttachment.IsDeleted = false;

                        // The reference is replaced by what GetProxiedEntity returns, and the code
                        // below reads TransportOrder, TransportOrderVehicleRoute and
                        // TransportOrderAttachmentType from that returned object.
                        transportOrderAttachment = _ghTransportOrderAttachment.GetProxiedEntity(transportOrderAttachment);

                        // An Id above zero means the record was found earlier and is updated; zero
                        // means the newly mapped entity is inserted. Both paths log an activity
                        // and message the user who opened the order.
                        if (transportOrderAttachment.Id > 0)
                        {
                            _transportOrderAttachmentService.UpdateTransportOrderAttachment(transportOrderAttachment);

                            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderAttachmentUpdate.SystemKeyword,
                                _localizationService.GetResource("ActivityLog.TransportOrderAttachment.Update"), transportOrder.TransportOrderNumber,
                                transportOrderAttachment.TransportOrderAttachmentType.GetLocalizedEnum(_localizationService, _workContext.WorkingLanguage.Id));

                            // The message body is filled with the order number, the route's
                            // destination name and the localized attachment type. The message is
                            // linked to the order id and the attachment id.
                            _userMessageService.SendMessage(messageSubject: "", messageBody: string.Format(_localizationService.GetResource("Web.TransportOrders.Attachments.Update.UserMessage"),
                                transportOrderAttachment.TransportOrder.TransportOrderNumber, transportOrderAttachment.TransportOrderVehicleRoute.TransportRequestDestination.TransportDestination.DestinationName,
                                transportOrderAttachment.TransportOrderAttachmentType.GetLocalizedEnum(_localizationService, _workContext.WorkingLanguage.Id)), senderUserId: _workContext.CurrentUser.Id, receiverUserIds: new[] { transportOrder.TransportOrderOpenedByUserId }, transportOrderId: transportOrder.Id, transportOrderAttachmentId: transportOrderAttachment.Id);
                        }
                        else
                        {
                            _transportOrderAttachmentService.InsertTransportOrderAttachment(transportOrderAttachment);

                            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderAttachmentInsert.SystemKeyword,
                                _localizationService.GetResource("ActivityLog.TransportOrderAttachment.Insert"), transportOrder.TransportOrderNumber,
                                transportOrderAttachment.TransportOrderAttachmentType.GetLocalizedEnum(_localizationService, _workContext.WorkingLanguage.Id));

                            _userMessageService.SendMessage(messageSubject: "", messageBody: string.Format(_localizationService.GetResource("Web.TransportOrders.Attachments.Insert.UserMessage"),
                                transportOrderAttachment.TransportOrder.TransportOrderNumber, transportOrderAttachment.TransportOrderVehicleRoute.TransportRequestDestination.TransportDestination.DestinationName,
                                transportOrderAttachment.TransportOrderAttachmentType.GetLocalizedEnum(_localizationService, _workContext.WorkingLanguage.Id)), senderUserId: _workContext.CurrentUser.Id, receiverUserIds: new[] { transportOrder.TransportOrderOpenedByUserId }, transportOrderId: transportOrder.Id, transportOrderAttachmentId: transportOrderAttachment.Id);
                        }

                        // Only reached after a save; the saved attachment's id goes back to the
                        // client.
                        success = true;
                        message = "";
                        transportOrderAttachmentId = transportOrderAttachment.Id;
                    }
                    else
                    {
                        message = _localizationService.GetResource("Web.TransportOrders.Attachments.DefaultStatus.NotFound");
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportOrders.NotFound");
                }
                #endregion

            }

            return Json(new { success, message, transportOrderAttachmentId });
        }

        /// <summary>
        /// Sends a free-form message from the current user to the carrier company's administrators
        /// about an order. Request validation is off for this action, so the posted subject and
        /// body are accepted even when they contain markup.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult SendCompanyFileIssue(UserMessageModel model, int transportOrderId)
        {
            bool success = false;
            // The not-found text is the default answer and is replaced by an empty message only
            // after the send.
            string message = _localizationService.GetResource("Web.TransportOrders.NotFound");

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderAttachments))
                return Json(new { success, message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderAttachments") });

            var transportOrder = _transportOrderService.GetTransportOrderById(transportOrderId);

            if (transportOrder != null)
            {
                // Receivers are the carrier company's users that are active, not deleted and pass
                // IsCompanyAdministrator(true); the sender is not added.
                List<int> receiverUserIds = transportOrder.CarrierCompany.CompanyUsers.Where(x => x.IsActive && !x.IsDeleted && x.IsCompanyAdministrator(true)).Select(x => x.Id).ToList();

                _userMessageService.SendMessage(messageSubject: model.MessageSubject,
                    messageBody: model.MessageBody,
                    senderUserId: _workContext.CurrentUser.Id,
                    receiverUserIds: receiverUserIds.ToArray(), transportOrderId: transportOrderId);

                success = true;
                message = "";
            }

            return Json(new { success, message });
        }

        /// <summary>
        /// Approves or rejects one attachment. The approving flag picks the status, decides whether
        /// the route is updated, and decides which notifications are sent. rejectMessage is used
        /// only by the rejection mail.
        /// </summary>
        [HttpPost]
        public ActionResult ProcessTransportOrderAttachmentUpload(int id, bool approving, string rejectMessage = null)
        {
            bool success = false;
            string message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderAttachments");;

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderAttachments))
            {
                var transportOrderAttachment = _transportOrderAttachmentService.GetTransportOrderAttachmentById(id);

                if (transportOrderAttachment != null)
                {
                    // The status is the first one flagged as approved when approving, or as
                    // rejected when not. With no such status nothing changes and Status.NotFound
                    // is returned.
                    var transportOrderAttachmentStatus = _transportOrderAttachmentStatusService.GetAllTransportOrderAttachmentStatus(isApprovedStatus: approving, isRejectedStatus: !approving).FirstOrDefault();

                    if (transportOrderAttachmentStatus != null)
                    {
                        transportOrderAttachment.TransportOrderAttachmentStatusId = transportOrderAttachmentStatus.Id;
                        // ApprovedByUserId and ApprovedDate record the reviewer for both outcomes,
                        // not only for approval.
                        transportOrderAttachment.ApprovedByUserId = _workContext.CurrentUser.Id;
                        transportOrderAttachment.ApprovedDate = DateTime.Now;

                        _transportOrderAttachmentService.UpdateTransportOrderAttachment(transportOrderAttachment);

                        if(approving)
                        {
                            #region Update transport status (arrived/left) to route, and to order (completed) if all routes are completed...

                            // The new route status is the first one returned by
                            // GetAllTransportStatus with no arguments. If none exists, the route
                            // and the order stay as they are, but the messages below are still
                            // sent.
                            var transportStatus = _transportStatusService.GetAllTransportStatus(
                                )
                                .FirstOrDefault();

                            if (transportStatus != null)
                            {
                                // The route change is saved and then logged as a
                                // TransportOrderVehicleRouteHistory row with the same status, the
                                // current user and the current time.
                                transportOrderAttachment.TransportOrderVehicleRoute.TransportStatusId = transportStatus.Id;
                                _transportOrderVehicleRouteService.UpdateTransportOrderVehicleRoute(transportOrderAttachment.TransportOrderVehicleRoute);

                                TransportOrderVehicleRouteHistory transportOrderVehicleRouteHistory = new TransportOrderVehicleRouteHistory
                                {
                                    TransportOrderVehicleRouteId = transportOrderAttachment.TransportOrderVehicleRouteId,
                                    NewTransportStatusId = transportStatus.Id,
                                    TransportStatusChangeDate = DateTime.Now,
                                    UserId = _workContext.CurrentUser.Id,
                                };

                                _transportOrderVehicleRouteHistoryService.InsertTransportOrderVehicleRouteHistory(transportOrderVehicleRouteHistory);

                                //if all routes of the transport order are completed, change transport order to completed...

                                var transportOrderVehicleRoutes = _transportOrderVehicleRouteService.GetAllTransportOrderVehicleRoutes(transportOrderId: transportOrderAttachment.TransportOrderId);
                                bool allRoutesAreCompleted = true;

                                // The loop stops at the first route whose status is not completed.
                                // For example, route A completed and route B still open leave
                                // allRoutesAreCompleted false and the order unchanged. An order
                                // with no routes passes as completed.
                                foreach (TransportOrderVehicleRoute transportOrderVehicleRoute in transportOrderVehicleRoutes)
                                {
                                    if (transportOrderVehicleRoute.TransportStatus.IsCompletedStatus == false)
                                    {
                                        allRoutesAreCompleted = false;
                                        break;
                                    }
                                }

                                if (allRoutesAreCompleted)
                                {
                                    // The order status is the first one returned by
                                    // GetAllTransportOrderStatus; as for routes, the order update
                                    // is paired with a TransportOrderHistory row.
                                    var transportOrderStatus = _transportOrderStatusService.GetAllTransportOrderStatus()
                                        .FirstOrDefault();

                                    if (transportOrderStatus != null)
                                    {
                                        transportOrderAttachment.TransportOrder.TransportOrderStatusId = transportOrderStatus.Id;
                                        _transportOrderService.UpdateTransportOrder(transportOrderAttachment.TransportOrder);

                                        TransportOrderHistory transportOrderHistory = new TransportOrderHistory
                                        {
                                            TransportOrderId = transportOrderAttachment.TransportOrderId,
                                            TransportOrderStatusId = transportOrderStatus.Id,
                                            TransportOrderStatusChangeDate = DateTime.Now,
                                            UserId = _workContext.CurrentUser.Id,
                                        };

                                        _transportOrderHistoryService.InsertTransportOrderHistory(transportOrderHistory);
                                    }
                                }
                            }
                            #endregion Update transport status (arrived/left) to route, and to order (completed) if all routes are completed...
                        }

                        // Receivers are the uploader plus the user who assigned the route's
                        // vehicle, who is added only when different so nobody is messaged twice:
                        // uploader 7 with assigner 7 gives [7], and with assigner 9 gives [7, 9].
                        List<int> receiverUserIds = new List<int> { transportOrderAttachment.UserId };

                        if (transportOrderAttachment.UserId != transportOrderAttachment.TransportOrderVehicleRoute.TransportOrderVehicle.VehicleAssignedByUserId)
                            receiverUserIds.Add(transportOrderAttachment.TransportOrderVehicleRoute.TransportOrderVehicle.VehicleAssignedByUserId);

                        // The subject and body resource keys are built from the outcome, giving
                        // Web.TransportOrders.Attachments.Approved and Approved.Body, or the
                        // Rejected pair. The body gets the order number, the destination name and
                        // the localized attachment type.
                        _userMessageService.SendMessage(messageSubject: 
                            _localizationService.GetResource("Web.TransportOrders.Attachments." + (approving ? "Approved" : "Rejected")), 
                            messageBody: 
                            string.Format(_localizationService.GetResource("Web.TransportOrders.Attachments." + (approving ? "Approved" : "Rejected") + ".Body"), 
                            transportOrderAttachment.TransportOrder.TransportOrderNumber, 
                            transportOrderAttachment.TransportOrderVehicleRoute.TransportRequestDestination.TransportDestination.DestinationName, 
                            transportOrderAttachment.TransportOrderAttachmentType.GetLocalizedEnum(_localizationService, _workContext.WorkingLanguage.Id)), 
                            senderUserId: _workContext.CurrentUser.Id, 
                            receiverUserIds: receiverUserIds.ToArray());

                        // Besides the in-app message, a workflow message is sent in the working
                        // language; only the rejection variant is given rejectMessage.
                        if(approving)
                        {
                            _workflowMessageService.SendTransportOrderAttachmentApprovedMessage(transportOrderAttachment, _workContext.WorkingLanguage.Id);
                        }
                        else
                        {
                            _workflowMessageService.SendTransportOrderAttachmentRejectedMessage(transportOrderAttachment, _workContext.WorkingLanguage.Id, rejectMessage);
                        }

                        success = true;
                        message = "";
                    }
                    else
                    {
                        message = _localizationService.GetResource("Web.TransportOrders.Attachments.Status.NotFound");
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportOrders.Attachments.NotFound");
                }
            }

            return Json(new { success, message });
        }

        /// <summary>
        /// Returns the order's vehicle routes as select items for the upload form. Each item is
        /// shown as [sequence] town / city (destination type), with the route id as its value.
        /// </summary>
        [HttpPost]
        public ActionResult GetTransportOrderDestinationsForAttachment(int transportOrderId)
        {
            List<SelectListItem> items = new List<SelectListItem>();
            var transportOrderVehicleRoutes = _transportOrderVehicleRouteService.GetAllTransportOrderVehicleRoutes(transportOrderId);

            // With routes, a selected Choose entry with an empty value heads the list. Without
            // routes, the only item is the selected NoneAttached entry, so the default value is
            // empty in both cases.
            if (transportOrderVehicleRoutes.FirstOrDefault() != null)
            {
                items = transportOrderVehicleRoutes.Select(x => new SelectListItem
                {
                    Selected = false,
                    Text = string.Format("[{0}] {1} / {2} ({3})", x.TransportRequestDestination.TransportationRouteSequence,
                            x.TransportRequestDestination.TransportDestination.Town.TownName, x.TransportRequestDestination.TransportDestination.City.CityName, x.TransportRequestDestination.TransportRequestDestinationType.DestinationType),
                    Value = x.Id.ToString()
                }).ToList();
                items.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
            }
            else
            {
                items.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.TransportOrders.Vehicles.NoneAttached"), Value = "" });
            }

            return Json(new { items });
        }

        /// <summary>
        /// Grid data for the vehicles on an order, paged by the service.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderVehicleList(GridCommand command, int transportOrderId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderVehicles))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderVehicles"));

            var transportOrderVehicles = _transportOrderVehicleService.GetAllTransportOrderVehicles(transportOrderId: transportOrderId, pageIndex: command.Page - 1, pageSize: command.PageSize);

            //no duplicates...
            if (transportOrderVehicles != null && transportOrderVehicles.Count > 1 && CheckSameCarMoreThanInsertedToTransportOrder(transportOrderId, transportOrderVehicles))
                transportOrderVehicles = _transportOrderVehicleService.GetAllTransportOrderVehicles(transportOrderId: transportOrderId, pageIndex: command.Page - 1, pageSize: command.PageSize);

            var gridModel = new GridModel<TransportOrderVehicleModel>
            {
                Data = transportOrderVehicles.Select(x =>
                {
                    // Each vehicle row is mapped to its model, and Total comes from whichever
                    // query was used last.
                    return x.ToModel<TransportOrderVehicle, TransportOrderVehicleModel>();
                }),
                Total = transportOrderVehicles.TotalCount
            };

            return Json(gridModel);
        }
    }
}
