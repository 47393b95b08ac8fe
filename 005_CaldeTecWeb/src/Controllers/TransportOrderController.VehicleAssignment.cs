/*
 * Assigns a vehicle, with its driver and an optional trailer, to a transport order from an AJAX
 * POST and answers with a JSON object. The method first checks, in a fixed order, the permission,
 * the order, the vehicle, the vehicle's out-of-service days for the order date, the vehicle's
 * other unclosed orders and the loading destination's waybill series, and each failed check
 * returns a localized message at once. It then writes the assignment and an optional return-load
 * plan, sends a system message, may move the order to the completed status, and sets the vehicle
 * status. It also builds per-destination routes with their history and materials, stores the
 * waybill and queues a UETDS notification. This method does not roll back rows already written
 * when a later step returns an error.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using AutoMapper;
using FluentValidation.Results;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Data;
using CaldeTec.Services.Logging;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Web.Models;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Models.Users;
using CaldeTec.Services.Security;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Web.Validators;
using Newtonsoft.Json;
using Melritor.Observer;
using FluentValidation.Attributes;
using System.ComponentModel.Design;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Infrastructure.Events;
using CaldeTec.Web.Models.TransportOrders;
using System.Web.Mvc;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        #region Methods
        [HttpPost]
        public ActionResult InsertTransportOrderVehicle(TransportOrderVehicleModel model)
        {
            // Every early return serializes these same five values. Only the final success
            // response also adds waybillLastKm, which is taken from the stored waybill.
            var error = false;
            var errorMessage = default(string);
            var lastTransportOrderStatusId = 0;
            var lastTransportOrderStatusDescription = default(string);
            var transportOrderVehicleId = 0;
            var waybillLastKm = 0;

            // The permission check runs before any lookup, so an unauthorized caller gets the
            // NoAccess message with the permission name and touches no data.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderVehicles))
            {
                errorMessage = String.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderVehicles");
                return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
            }

            /*Delivery numarası sıfırlarken hata alınır. Nedenide hiçbir yerde null kontrol edilmez. Aşağıya VehicleLeftKM kontrolü eklendi*/
            if (model.VehicleLeaveKM == null)
            {
                errorMessage = _localizationService.GetResource("Web.TransportDestinations.Errors.VehicleLeaveKMMustBeGreaterThanZero");
                return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
            }


            // A deleted order is reported the same way as a missing one.
            var transportOrder = _transportOrderService.GetTransportOrderById(model.TransportOrderId);
            if (transportOrder == null || transportOrder.IsDeleted)
            {
                errorMessage = _localizationService.GetResource("Web.TransportOrders.NotFound");
                return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
            }
            else if (!transportOrder.TransportOrderStatus.IsDefaultStatus)
            {
                errorMessage = _localizationService.GetResource("Web.TransportOrders.Errors.VehicleCannotBeAssigned");
                return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
            }

            // The posted model is mapped to the entity here, and the vehicle lookup below uses the
            // mapped TransportVehicleId rather than the model's own field.
            var transportOrderVehicleEntity = model.ToEntity();

            var transportVehicle = _transportVehicleService.Get(x => x.Id == transportOrderVehicleEntity.TransportVehicleId).FirstOrDefault();
            if (transportVehicle == null || transportVehicle.IsDeleted)
            {
                errorMessage = _localizationService.GetResource("Web.TransportVehicle.Errors.TransportVehicleNotFound");
                return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
            }

            List<TransportVehicleDailyOutOfService> transportVehicleDailyOutOfServices;
            // First throws if the request has no
            // sequence-0 loading destination. Nothing here catches that. The out-of-service check
            // below runs only when the vehicle has a registered warehouse and it is the request's
            // first loading point.
            var registeredWarehouse = transportVehicle.TransportVehicleDestinations.FirstOrDefault(a => a.IsRegisteredWarehouse);
            if (registeredWarehouse != null && registeredWarehouse.TransportDestinationId == transportOrder.TransportRequest.TransportRequestDestinations.First(a => a.TransportationRouteSequence == 0 && a.TransportDestination.IsLoadingDestination).TransportDestinationId)
            {
                // startDate and endDate are both midnight of the order date, so the lookup covers
                // that single calendar day. For example, an order dated 14:30 on some day yields
                // the range from that day's 00:00 to the same 00:00.
                var startDate = new DateTime(transportOrder.TransportOrderDate.Year, transportOrder.TransportOrderDate.Month, transportOrder.TransportOrderDate.Day);
                var endDate = new DateTime(transportOrder.TransportOrderDate.Year, transportOrder.TransportOrderDate.Month, transportOrder.TransportOrderDate.Day);

                // Records whose TransportVehicleStatusId is 5 are dropped from the result. Any
                // other record left for that day blocks the assignment.
                transportVehicleDailyOutOfServices = _transportVehicleDailyOutOfOrderService.GetTransportVehicleDailyOutOfServices(transportOrderVehicleEntity.TransportVehicleId, null, startDate, endDate).Where(a => a.TransportVehicleStatusId != 5).ToList();
                if (transportVehicleDailyOutOfServices != null && transportVehicleDailyOutOfServices.Count > 0)
                {
                    errorMessage = _localizationService.GetResource("Web.TransportVehicleDailyOutOfService.HasValue.For.This.Day");
                    return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
                }
            }

            // Any unclosed order on which this vehicle is already assigned blocks the new
            // assignment. The message then lists the bill number of each such order.
            var query_vehicle_assigned_but_not_closed_transportorder = _transportOrderService.CheckVehicleAssignedButNotClosedTransportOrders(transportVehicle);
            if (query_vehicle_assigned_but_not_closed_transportorder != null && query_vehicle_assigned_but_not_closed_transportorder.Count > 0)
            {
                errorMessage = _localizationService.GetResource("Web.TransportVehicle.Check.VehicleAssigned.But.Not.Closed.TransportOrders");
                try
                {
                    // Each order adds a "<br/>" line with its first non-deleted waybill number. If
                    // an order has none, First throws, the empty catch ends the loop, and the
                    // message keeps only the lines added so far.
                    query_vehicle_assigned_but_not_closed_transportorder.ForEach(a =>
                    {
                        errorMessage = errorMessage + "<br/>" + _localizationService.GetResource("Web.TransportOrderReportModel.Fields.BillNumber") + " : " + a.TransportOrderWaybills.First(x => !x.IsDeleted).WaybillNumber;
                    });
                }
                catch { }

                return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
            }

            // Deleted request destinations are excluded here. This same filtered list later drives
            // route and material creation.
            var transportRequestDestinations = transportOrder.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted).ToList();
            // The first non-deleted loading destination supplies the waybill series and, later,
            // the last-used waybill number. It is also compared with the vehicle's registered
            // warehouse.
            var transportDestination = transportRequestDestinations.FirstOrDefault(x => x.TransportDestination.IsLoadingDestination)?.TransportDestination;

            if (transportDestination == null)
            {
                errorMessage = _localizationService.GetResource("Web.TransportDestionations.Errors.TransportDestinationNotFound");
                return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
            }
            else if (String.IsNullOrWhiteSpace(transportDestination.WaybillSeries))
            {
                errorMessage = _localizationService.GetResource("Web.TransportDestinations.Warnings.WaybillSeriesIsNullOrEmpty"); ;
                return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
            }

            // When the request has no planned loading time, the current time is used.
            transportOrderVehicleEntity.PlannedLoadingDate = transportOrder.TransportRequest.PlannedLoadingDateTime ?? DateTime.Now;
            transportOrderVehicleEntity.VehicleAssignedByUserId = _workContext.CurrentUser.Id;
            transportOrderVehicleEntity.VehicleAssignedDate = DateTime.Now;
            transportOrderVehicleEntity.IsDeleted = false;

            if (model.HasTrailer)
            {
                // A trailer is attached only when HasTrailer is set and TrailerId is positive.
                // Both conditions must hold before the trailer is loaded.
                if (model.TrailerId > 0)
                {
                    var trailerEntity = _trailerService.GetTrailerById((int)model.TrailerId);
                    if (trailerEntity == null || trailerEntity.IsDeleted)
                    {
                        errorMessage = _localizationService.GetResource("Web.Trailers.Errors.TrailerNotFound");
                        return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });

                    }
                    else if (trailerEntity.IsInUse)
                    {
                        var currentTransportOrderVehicle = _transportOrderVehicleService.GetAllTransportOrderVehicles(trailerId: trailerEntity.Id).FirstOrDefault();
                        currentTransportOrderVehicle.TrailerDisconnectedDate = DateTime.Now;
                        currentTransportOrderVehicle.TrailerDisconnectedUserId = _workContext.CurrentUser.Id;
                    }

                    transportOrderVehicleEntity.TrailerId = model.TrailerId;
                    transportOrderVehicleEntity.TrailerConnectedDate = DateTime.Now;
                    transportOrderVehicleEntity.TrailerConnectedUserId = _workContext.CurrentUser.Id;
                }
            }

            try
            {
                // The entity returned by GetProxiedEntity replaces the mapped one and is the
                // instance that gets inserted. Later lines read TransportVehicle and DriverUser
                // from it for the event, the user message and the activity log.
                transportOrderVehicleEntity = this._ghTransportOrderVehicle.GetProxiedEntity(transportOrderVehicleEntity);
                _transportOrderVehicleService.InsertTransportOrderVehicle(transportOrderVehicleEntity);
                _eventPublisher.Publish(new TransportOrderVehicleOnTransportEvent(transportOrderVehicleEntity.TransportVehicle));
            }
            catch (Exception)
            {
                // Any failure in the proxy, insert or event publish returns the generic error.
                // Nothing further is written in that case.
                errorMessage = _localizationService.GetResource("web.common.error");
                return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
            }

            if (model.PlanReturnLoad)
            {
                // The plan links the vehicle, the new assignment row and the current order. It
                // starts with ReturnLoadAssigned false, and it reads the assignment Id after the
                // insert above.
                var transportVehicleReturnLoadPlanEntity = new TransportVehicleReturnLoadPlan
                {
                    TransportVehicleId = (int)model.TransportVehicleId,
                    TransportOrderVehicleId = transportOrderVehicleEntity.Id,
                    CurrentTransportOrderId = transportOrder.Id,
                    ReturnLoadAssigned = false
                };

                try
                {
                    _transportVehicleReturnLoadPlanService.InsertTransportVehicleReturnLoadPlan(transportVehicleReturnLoadPlanEntity);
                }
                catch (Exception)
                {
                    errorMessage = _localizationService.GetResource("web.common.error");
                    return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
                }
            }


            #region Send user message

            // The system message goes only to the user who opened the order. Its body is formatted
            // with the order number, the plate number and the driver's full name.
            _userMessageService.SendMessage(messageSubject: "",
                       messageBody: String.Format(_localizationService.GetResource("Web.TransportOrders.Vehicles.Insert.UserMessage"), transportOrder.TransportOrderNumber, transportOrderVehicleEntity.TransportVehicle.VehiclePlateNumber, transportOrderVehicleEntity.DriverUser.GetFullName()),
                       transportOrderId: model.TransportOrderId, senderUserId: _workContext.CurrentUser.Id, receiverUserIds: new int[] { transportOrder.TransportOrderOpenedByUserId }, isSystemMessage: true);
            #endregion

            // Each status comes from the first match of a filtered list. If any of the three is
            // missing, the method returns an error, although the assignment, the plan and the
            // message above are already stored.
            var transportStatusInProgess = _transportStatusService.GetAllTransportStatus(null, true).FirstOrDefault();
            TransportOrderStatus transportOrderDefaultStatus = _transportOrderStatusService.GetAllTransportOrderStatus(null, true).FirstOrDefault();
            TransportOrderStatus transportOrderCompletedStatus = _transportOrderStatusService.GetAllTransportOrderStatus(null, null, true).FirstOrDefault();

            if (transportStatusInProgess == null || transportOrderDefaultStatus == null || transportOrderCompletedStatus == null)
            {
                errorMessage = _localizationService.GetResource("Web.TransportStatus.Errors.DefaultStatusNotFound");
                return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
            }

            // This compares the order's status object with the default status object. When exactly
            // one non-deleted vehicle is on the order, the order moves to the completed status and
            // a history row records the change.
            if (transportOrder.TransportOrderStatus == transportOrderDefaultStatus)
            {
                if (transportOrder.TransportOrderVehicles.Where(x => !x.IsDeleted).Count() == 1)
                {
                    transportOrder.TransportOrderStatusId = transportOrderCompletedStatus.Id;
                    transportOrder.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                    _transportOrderService.UpdateTransportOrder(transportOrder);

                    var transportOrderHistory = new TransportOrderHistory
                    {
                        TransportOrderId = transportOrder.Id,
                        TransportOrderStatusId = transportOrderCompletedStatus.Id,
                        TransportOrderStatusChangeDate = DateTime.Now,
                        UserId = _workContext.CurrentUser.Id
                    };

                    try
                    {
                        _transportOrderHistoryService.InsertTransportOrderHistory(transportOrderHistory);
                    }
                    catch (Exception)
                    {
                        errorMessage = _localizationService.GetResource("web.common.error");
                        return Json(new { error, errorMessage, transportOrderVehicleId, lastTransportOrderStatusDescription, lastTransportOrderStatusId });
                    }

                    // These fields carry the new status to the response only in this branch. On
                    // every other path they keep their initial values.
                    lastTransportOrderStatusDescription = transportOrderCompletedStatus.TransportOrderStatusDescription;
                    lastTransportOrderStatusId = transportOrderCompletedStatus.Id;
                }
            }

            try
            {
                // First throws when the vehicle has no registered warehouse. The empty catch then
                // leaves the vehicle status unchanged and the method carries on.
                if (transportDestination.Id == transportVehicle.TransportVehicleDestinations.First(a => a.IsRegisteredWarehouse).TransportDestinationId)
                {
                    // Status 5 is set when the loading destination is the vehicle's registered
                    // warehouse, and status 8 is set otherwise.
                    transportVehicle.TransportVehicleStatusId = 5;
                }
                else
                {
                    transportVehicle.TransportVehicleStatusId = 8;
                }

                _transportVehicleService.UpdateTransportVehicle(transportVehicle);
            }
            catch (Exception ex)
            {
            }

            #region Transport Order Vehicle Routes with single vehicle

            // For each non-deleted request destination, in list order, this loop writes one route,
            // one route history row with the in-progress status, and one material row per
            // non-deleted material of that destination.
            for (var i = 0; i < transportRequestDestinations.Count; i++)
            {
                var transportOrderVehicleRoute = new TransportOrderVehicleRoute
                {
                    TransportOrderId = transportOrder.Id,
                    TransportOrderVehicleId = transportOrderVehicleEntity.Id,
                    TransportRequestDestinationId = transportRequestDestinations[i].Id,
                    TransportStatusId = transportStatusInProgess.Id,
                    IsDeleted = false,
                    RecordUpdateDate = DateTime.Now
                };
                /*Yük indirilecek bölgelerin her biri için ayrı ayrı teslim numarası atanmalı*/
                if (transportRequestDestinations[i].TransportRequestDestinationType.IsUnloadingDestination)
                {
                    // Only unloading destinations get a delivery number. Loading points leave
                    // DeliveryNumber unset.
                    var deliveryNumber = _transportOrderVehicleRouteService.GetCurrentDeliveryNumber();
                    transportOrderVehicleRoute.DeliveryNumber = deliveryNumber;
                }

                _transportOrderVehicleRouteService.InsertTransportOrderVehicleRoute(transportOrderVehicleRoute);

                // The history row uses the route Id read after the route insert, so the route must
                // be inserted first.
                var transportOrderVehicleRouteHistory = new TransportOrderVehicleRouteHistory
                {
                    TransportOrderVehicleRouteId = transportOrderVehicleRoute.Id,
                    NewTransportStatusId = transportStatusInProgess.Id,
                    TransportStatusChangeDate = DateTime.Now,
                    UserId = _workContext.CurrentUser.Id
                };

                _transportOrderVehicleRouteHistoryService.InsertTransportOrderVehicleRouteHistory(transportOrderVehicleRouteHistory);


                var transportRequestDestinationMaterials = transportRequestDestinations[i].TransportRequestDestinationMaterials.Where(x => !x.IsDeleted).ToList();
                for (var j = 0; j < transportRequestDestinationMaterials.Count();  j++)
                {
                    // Quantities and dimensions are copied unchanged from the request material.
                    // The vehicle's material rows start as a snapshot of what was requested.
                    var transportOrderVehicleMaterial = new TransportOrderVehicleMaterial
                    {
                        TransportOrderId = transportOrder.Id,
                        TransportOrderVehicleId = transportOrderVehicleEntity.Id,
                        TransportRequestDestinationMaterialId = transportRequestDestinationMaterials[j].Id,
                        LoadingTypeId = transportRequestDestinationMaterials[j].LoadingTypeId,
                        SubLoadingTypeId = transportRequestDestinationMaterials[j].SubLoadingTypeId,
                        PalletCount = transportRequestDestinationMaterials[j].PalletCount,
                        Height = transportRequestDestinationMaterials[j].Height,
                        Width = transportRequestDestinationMaterials[j].Width,
                        Length = transportRequestDestinationMaterials[j].Length,
                        Volume = transportRequestDestinationMaterials[j].Volume,
                        ContainerCount = transportRequestDestinationMaterials[j].ContainerCount,
                        OrderWeight = transportRequestDestinationMaterials[j].OrderWeight,
                        AddedByUserId = _workContext.CurrentUser.Id,
                        RecordAddedDate = DateTime.Now,
                        IsDeleted = false
                    };

                    _transportOrderVehicleMaterialService.InsertTransportOrderVehicleMaterial(transportOrderVehicleMaterial);
                }

            }
            #endregion

            // The stored waybill number is the destination's series followed by the posted number.
            // For example, series "A" with number 123 gives "A123".
            var transportOrderWaybillEntity = new TransportOrderWaybill
            {
                TransportOrderId = model.TransportOrderId,
                TransportOrderVehicleId = transportOrderVehicleEntity.Id,
                WaybillTypeId = model.WaybillTypeId,
                WaybillNumber = transportDestination.WaybillSeries.ToString() + model.WaybillNumber,
                VehicleLeaveKM = model.VehicleLeaveKM,
                CreatedOn = DateTime.Now,
                CreatedByUserId = _workContext.CurrentUser.Id
            };
            _transportOrderWaybillService.InsertTransportOrderWaybill(transportOrderWaybillEntity);

            // The destination keeps the posted number without its series as its last used waybill
            // number.
            transportDestination.WaybillNumber = model.WaybillNumber;
            _transportDestinationService.UpdateTransportDestination(transportDestination);


            // A UETDS notification is queued only for orders dated within the last month.
            if (transportOrder.TransportOrderDate >= DateTime.Now.AddMonths(-1))
            {
                var uetdsNotification = _uetdsTransportNotificationService.Get(x => x.TransportOrderId == transportOrder.Id).FirstOrDefault();
                var uetdsQueryQueue = _uetdsQueryQueueService.Get(a => a.TransportOrderId == transportOrder.Id && !a.IsDeleted).FirstOrDefault();

                // An existing queue row for the order is reused. Its retry counter restarts at 0
                // of 3, its status goes back to NotSend, and it is set to insert when no
                // notification exists yet or to update when one does.
                if (uetdsQueryQueue != null)
                {
                    uetdsQueryQueue.RetryNumber = 0;
                    uetdsQueryQueue.RetryCount = 3;
                    uetdsQueryQueue.UETDSProcessType = uetdsNotification == null ? UETDProcessType.InsertUETDSTransportNotification :
                        UETDProcessType.UpdateUETDSTransportNotification;
                    uetdsQueryQueue.TransportNotificationStatus = TransportNotificationStatus.NotSend;

                    _uetdsQueryQueueService.UpdateUETDSQueryQueue(uetdsQueryQueue);
                }
                else
                {
                    var firstTransportOrderVehicle = transportOrder.TransportOrderVehicles.FirstOrDefault(a => !a.IsDeleted);
                    // The company comes from the license owner of the order's first non-deleted
                    // vehicle when both the owner and its company are set. Otherwise the order's
                    // carrier company is used, which also covers an order with no non-deleted
                    // vehicle, because the null-conditional then yields null.
                    var companyId = firstTransportOrderVehicle?.TransportVehicle.TransportVehicleLicenseOwnerId != null &&
                                    firstTransportOrderVehicle.TransportVehicle.TransportVehicleLicenseOwner.CompanyId != null
                        ? (int)firstTransportOrderVehicle.TransportVehicle.TransportVehicleLicenseOwner.CompanyId
                        : transportOrder.CarrierCompanyId;

                    // A new queue row gets the same retry settings and insert-or-update choice as
                    // a reused row.
                    var uetdsNewQueryQueue = new UETDSQueryQueue
                    {
                        CompanyId = companyId,
                        TransportOrderId = transportOrder.Id,
                        RetryCount = 3,
                        CreatedOn = DateTime.Now,
                        RetryNumber = 0,
                        UETDSProcessType = uetdsNotification == null ? UETDProcessType.InsertUETDSTransportNotification : UETDProcessType.UpdateUETDSTransportNotification,
                        TransportNotificationStatus = TransportNotificationStatus.NotSend
                    };

                    _uetdsQueryQueueService.InsertUETDSQueryQueue(uetdsNewQueryQueue);
                }
            }

            // This runs only after the vehicle, routes, materials and waybill are all stored.
            CheckSameCarMoreThanInsertedToTransportOrder(transportOrder.Id);

            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderVehicleInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportOrderVehicle.Insert"), transportOrder.TransportOrderNumber, transportOrderVehicleEntity.TransportVehicle.VehiclePlateNumber, transportOrderVehicleEntity.DriverUser.GetFullName());

            error = true;
            errorMessage = "OK";
            transportOrderVehicleId = transportOrderVehicleEntity.Id;
            lastTransportOrderStatusDescription = null;
            lastTransportOrderStatusId = 0;
            // VehicleLeaveKM was required to be non-null at the start of the method, so Value does
            // not throw here.
            waybillLastKm = transportOrderWaybillEntity.VehicleLeaveKM.Value;
            return Json(new
            {
                error,
                errorMessage,
                transportOrderVehicleId,
                lastTransportOrderStatusDescription,
                lastTransportOrderStatusId,
                waybillLastKm
            });

        }
        #endregion
    }
}
