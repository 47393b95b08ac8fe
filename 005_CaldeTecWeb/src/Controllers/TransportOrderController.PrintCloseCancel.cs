/*
 * Handles the transport-order actions for city pricing, deletion, printing, the waybill view,
 * closing and cancelling, plus two helpers and the order history grid. Each action first loads the
 * order through _transportOrderService.GetTransportOrderById. Ajax callers get JSON; view actions
 * redirect home with an error notification when the order is missing. Closing and cancelling both
 * set TransportOrderStatusId to the first status the status service returns for the closed or
 * cancelled flag and save the order. They then fan out side effects: published events, observer
 * notifications, UETDS queue entries, activity log, history rows and mail. A successful close
 * continues into LoadStandartExpense, and the print and waybill views share one model preparation
 * path through _transportOrderModelFactory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Data;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.Messages;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Common;
using CaldeTec.Services.Events;
using CaldeTec.Services.Helpers;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Infrastructure.Events;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportOrderWaybills;
using CaldeTec.Services.Logging;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Models.UETDS;
using CaldeTec.Web.Infrastructure.Observers;
using Melritor.Observer.Concrete;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        #region Methods: Action

        /// <summary>
        /// TransportOrderCityCost
        /// </summary>
        /// <param name="transportOrderId"></param>
        /// <param name="cityId"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult TransportOrderCityCost(int transportOrderId, int cityId)
        {
            // These are the defaults returned on every early exit. cost stays 0 unless a city
            // price is found, and orderPrice and currencyType are never reassigned below, so they
            // always reach the client as 0 and "0".
            decimal cost = 0;
            decimal orderPrice = 0;
            string currencyType = "0";

            // This returns the zero result at once only when both ids are non-positive; when just
            // one of them is positive, the lookup below still runs.
            if (transportOrderId <= 0 && cityId <= 0)
            {
                return Json(new { cost = cost, orderprice = orderPrice, currencytype = currencyType });
            }

            TransportOrder transportOrder = _transportOrderService.GetTransportOrderById(transportOrderId);

            // Destination prices come from the order's request, so an order without a request also
            // yields the zero result.
            if (transportOrder == null || transportOrder.TransportRequest == null)
            {
                return Json(new { cost = cost, orderprice = orderPrice, currencytype = currencyType });
            }

            TransportRequest transportRequest = transportOrder.TransportRequest;

            // Soft-deleted request destinations are skipped, so their prices cannot raise the
            // cost.
            IEnumerable<TransportRequestDestination> transportDestinations = transportRequest.TransportRequestDestinations
                .Where(x => !x.IsDeleted);

            if (transportDestinations == null)
            {
                return Json(new { cost = cost, orderprice = orderPrice, currencytype = currencyType });
            }

            // The loop keeps the highest price seen, comparing each destination's first matching
            // price row with the running maximum. For example, destinations priced 150 and 220 for
            // the city give a cost of 220, and a destination with no price row leaves the cost
            // unchanged.
            foreach (var destination in transportDestinations)
            {
                // Rows are filtered by destination, city and the order's carrier company, with no
                // price range. pageSize int.MaxValue asks for every match, although only the first
                // row is read.
                var prices = _transportDestinationService.GetAllTransportDestinationCityPrices(
                    transportDestinationId: destination.TransportDestinationId,
                    cityId: cityId,
                    showDeleted: false,
                    pageIndex: 0,
                    pageSize: int.MaxValue, carrierId: transportOrder.CarrierCompanyId, priceFrom: null, priceTo: null);

                if (prices != null && prices.Count > 0 && prices.FirstOrDefault().Price > cost)
                {
                    cost = prices.FirstOrDefault().Price;

                }
            }

            return Json(new { cost = cost, orderprice = orderPrice, currencytype = currencyType });

        }

        /// <summary>
        /// DeleteItem
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            // The response defaults to failure with the no-access text, so the permission check
            // can return these values unchanged.
            var result = false;
            var message = _localizationService.GetResource("web.common.no.access");

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders))
                return Json(new { result, message });

            var transportOrder = _transportOrderService.GetTransportOrderById(id);
            if (transportOrder == null)
            {
                // A missing order replaces the no-access text with the not-found message.
                message = _localizationService.GetResource("Web.TransportOrders.NotFound");
                return Json(new { result, message });
            }

            try
            {
                // The number is read before the delete call, so the activity log entry can still
                // name the order.
                var transportOrderNo = transportOrder.TransportOrderNumber;
                _transportOrderService.DeleteTransportOrder(transportOrder, false);
                // Deletion notifies TransportOrderEntityCanceledObserver with the deleted entity,
                // which is the same notification TransportOrderCancel sends after a cancel.
                ObservableObjectFactory<TransportOrder>.Initialize().GetInstance().Notify<TransportOrderEntityCanceledObserver>(transportOrder);
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportOrder.Delete"), transportOrderNo);

                result = true;
                message = "";
            }
            catch (Exception exc)
            {
                result = false;
                message = exc.Message;
            }

            return Json(new { result, message });
        }

        /// <summary>
        /// PDFTransportOrder
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult PdfTransportOrder(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders))
                return AccessDeniedView();

            // The service writes the PDF of a one-element order list into an in-memory stream, and
            // the bytes are returned with the application/pdf content type.
            TransportOrder transportOrder = _transportOrderService.GetTransportOrderById(id);
            List<TransportOrder> transportOrders = new List<TransportOrder>();
            transportOrders.Add(transportOrder);
            byte[] bytes;
            using (var stream = new MemoryStream())
            {
                _pdfService.PrintTransportOrdersToPdf(stream, transportOrders, _workContext.WorkingLanguage.Id);
                // The bytes are copied out inside the using block, before the stream is disposed.
                bytes = stream.ToArray();
            }
            return File(bytes, "application/pdf");
        }

        /// <summary>
        /// PrintTransportOrder
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult PrintTransportOrder(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders))
                return AccessDeniedView();

            TransportOrder transportOrder = _transportOrderService.GetTransportOrderById(id);
            // A missing order shows a localized error notification and redirects to the HomePage
            // route instead of rendering.
            if (transportOrder == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportOrders.NotFound"), true);
                return RedirectToRoute("HomePage");
            }

            // The entity is mapped to its model, and the model factory fills in data from the
            // order and its request. PrintTransportOrderForDriver builds exactly the same model
            // and differs only in the view chosen by its action name.
            var transportOrderModel = transportOrder.ToModel<TransportOrder, TransportOrderModel>();
            _transportOrderModelFactory.PrepareTransportOrderModel(transportOrderModel, transportOrder, transportOrder.TransportRequest);

            return View(transportOrderModel);
        }

        /// <summary>
        /// PrintTransportOrderForDriver
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult PrintTransportOrderForDriver(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders))
                return AccessDeniedView();

            TransportOrder transportOrder = _transportOrderService.GetTransportOrderById(id);
            if (transportOrder == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportOrders.NotFound"), true);
                return RedirectToRoute("HomePage");
            }

            // This is the same preparation as PrintTransportOrder; only the default view selected
            // by the action name differs.
            var transportOrderModel = transportOrder.ToModel<TransportOrder, TransportOrderModel>();
            _transportOrderModelFactory.PrepareTransportOrderModel(transportOrderModel, transportOrder, transportOrder.TransportRequest);

            return View(transportOrderModel);
        }

        /// <summary>
        /// DisplayWaybill
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult DisplayWaybill(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders))
                return AccessDeniedView();

            TransportOrder transportOrder = _transportOrderService.GetTransportOrderById(id);
            if (transportOrder == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportOrders.NotFound"), true);
                return RedirectToRoute("HomePage");
            }

            var transportOrderModel = transportOrder.ToModel<TransportOrder, TransportOrderModel>();
            _transportOrderModelFactory.PrepareTransportOrderModel(transportOrderModel, transportOrder, transportOrder.TransportRequest);
            //add waybill no and price

            var lastTransportOrderWaybill = transportOrder.TransportOrderWaybills
                .Where(x => !x.IsDeleted)
                .OrderByDescending(x => x.CreatedOn)
                .FirstOrDefault();
            // Only the newest non-deleted waybill by CreatedOn is shown. With none, the model gets
            // no waybill row and the freight price below has nothing to set.
            var transportOrderWaybill = lastTransportOrderWaybill != null
                ? lastTransportOrderWaybill.ToModel<TransportOrderWaybill, TransportOrderWaybillModel>()
                : null;

            ICollection<TransportRequestDestination> trds = transportOrder.TransportRequest.TransportRequestDestinations
                .Where(x => !x.IsDeleted)
                .ToList();

            if (trds.Count > 0)
            {
                // Freight pricing applies only when the request has a non-deleted destination
                // whose TransportDestination is itself not deleted and is marked as a loading
                // destination.
                TransportDestination transportDestination = trds.Where(x => !x.TransportDestination.IsDeleted).Select(x => x.TransportDestination).FirstOrDefault(x => x.IsLoadingDestination);

                if (transportDestination != null)
                {
                    // The vehicle is taken from the most recently assigned non-deleted
                    // TransportOrderVehicle.
                    TransportOrderVehicle tov = transportOrder.TransportOrderVehicles
                        .Where(x => !x.IsDeleted)
                        .OrderByDescending(x => x.VehicleAssignedDate)
                        .FirstOrDefault();

                    if (tov != null && tov.TransportVehicle != null && tov.TransportVehicle.TransportVehicleType != null)
                    {
                        // The first freight price for that vehicle's type overwrites FreightPrice
                        // on the waybill model passed to the view; nothing is saved here.
                        FreightPrice fp = _freightPriceService.GetAllFreightPrices(
                                vehicleTypeId: tov.TransportVehicle.TransportVehicleType.Id).FirstOrDefault();

                        if (fp != null && transportOrderWaybill != null)
                        {
                            transportOrderWaybill.FreightPrice = fp.Price;
                        }
                    }
                }
            }

            if (transportOrderWaybill != null)
                transportOrderModel.TransportOrderWaybillModels.Add(transportOrderWaybill);

            return View(transportOrderModel);
        }

        /// <summary>
        /// TransportOrderApproveAndClose
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult TransportOrderApproveAndClose(int id)
        {
            var success = false;
            var message = "";

            var _transportOrder = _transportOrderService.GetTransportOrderById(id);
            // A missing order answers success false with the not-found message.
            if (_transportOrder == null)
            {
                message = _localizationService.GetResource("Web.TransportOrders.NotFound");
                return Json(new { success, message });
            }

            // Only a user of the order's contractor company may close it.
            if (_transportOrder.ContractorCompanyId != _workContext.CurrentUser.CompanyId)
            {
                message = _localizationService.GetResource("Web.TransportOrders.ContractorCompany.NotEqual.Current");
                return Json(new { success, message });
            }

            // Orders that are already cancelled or closed are refused, so an order goes through
            // this close path at most once.
            if (_transportOrder.TransportOrderStatus.IsCancelled || _transportOrder.TransportOrderStatus.IsClosed)
            {
                message = _localizationService.GetResource("Web.TransportOrders.Cannot.Be.Closed");
                return Json(new { success, message });
            }

            // The closed status is whichever status the service returns first for isClosed true.
            // If none exists, the order is left untouched.
            var transportOrderStatus = _transportOrderStatusService.GetAllTransportOrderStatus(isClosed: true).FirstOrDefault();

            if (transportOrderStatus == null)
            {
                message = _localizationService.GetResource("Web.TransportOrders.Status.Closed.NotFound");
                return Json(new { success, message });
            }

            // The new status is saved before the closed event is published, so the order is
            // already persisted as closed when handlers receive it.
            _transportOrder.TransportOrderStatusId = transportOrderStatus.Id;
            _transportOrderService.UpdateTransportOrder(_transportOrder);

            //event notification
            _eventPublisher.Publish(new TransportOrderClosedEvent(_transportOrder, transportOrderStatus));

            //event notification
            var closedTransportOrderVehicle = _transportOrder.TransportOrderVehicles.FirstOrDefault(x => !x.IsDeleted);
            // Only the first non-deleted vehicle of the order is announced as suitable again; an
            // order without one skips this event.
            if (closedTransportOrderVehicle != null)
                _eventPublisher.Publish(new TransportOrderVehicleSuitableEvent(closedTransportOrderVehicle.TransportVehicle));

            _transportOrderService.UpdateVehicleAssignedSameLeaveKmTransportOrders(_transportOrder);

            success = true;
            message = "OK";

            if (!success)
            {
                return Json(new { success, message });
            }
            else
            {
                // A successful close answers with the result of LoadStandartExpense for the same
                // id, rather than with the success/message JSON.
                return LoadStandartExpense(id);
            }
        }


        /// <summary>
        /// TransportOrderCancel
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult TransportOrderCancel(int id)
        {
            var result = false;
            // The message starts as not-found, which is what the caller gets when the lookup
            // returns null. Each nested check below overwrites it on its own failure path.
            var message = _localizationService.GetResource("Web.TransportOrders.NotFound");

            TransportOrder _transportOrder = _transportOrderService.GetTransportOrderById(id);
            if (_transportOrder != null)
            {
                // As with closing, only users of the contractor company may cancel. Unlike
                // closing, a closed order can still be cancelled; only orders that are already
                // cancelled are refused.
                if (_transportOrder.ContractorCompanyId == _workContext.CurrentUser.CompanyId)
                {
                    if (!_transportOrder.TransportOrderStatus.IsCancelled)
                    {

                        // The first status flagged as cancelled is used. Without one, nothing is
                        // changed and the status-not-found message is returned.
                        TransportOrderStatus transportOrderStatus = _transportOrderStatusService.GetAllTransportOrderStatus(isCancelled: true).FirstOrDefault();

                        if (transportOrderStatus != null)
                        {
                            _transportOrder.TransportOrderStatusId = transportOrderStatus.Id;
                            _transportOrderService.UpdateTransportOrder(_transportOrder);
                            // The cancellation observer is notified after the save.
                            ObservableObjectFactory<TransportOrder>.Initialize().GetInstance().Notify<TransportOrderEntityCanceledObserver>(_transportOrder);

                            // The UETDS cancel notification is queued only for orders dated no
                            // earlier than one month before now. An order dated 40 days ago skips
                            // the queue but still gets the log, history and mail below.
                            if (_transportOrder.TransportOrderDate >= DateTime.Now.AddMonths(-1))
                            {
                                UETDSQueryQueue uETDSQueryQueue = _uetdsQueryQueueService.Get(a => a.TransportOrderId == _transportOrder.Id && !a.IsDeleted).FirstOrDefault();
                                // An existing non-deleted queue entry for the order is reused
                                // instead of adding a second one. Its retry counter restarts at 0
                                // and it is switched to CancelNotify with NotInTransit.
                                if (uETDSQueryQueue != null)
                                {
                                    uETDSQueryQueue.RetryNumber = 0;
                                    uETDSQueryQueue.UETDSProcessType = UETDProcessType.CancelNotify;
                                    uETDSQueryQueue.TransportNotificationStatus = TransportNotificationStatus.NotInTransit;

                                    _uetdsQueryQueueService.UpdateUETDSQueryQueue(uETDSQueryQueue);
                                }
                                else
                                {
                                    var tVehicleOwnerCompanyId = 0;
                                    TransportOrderVehicle _transportOrderVehicle = _transportOrder.TransportOrderVehicles.FirstOrDefault(a => !a.IsDeleted);
                                    // The queue company is the license owner's company of the
                                    // first non-deleted vehicle when both the owner id and its
                                    // CompanyId are set. Otherwise it falls back to the order's
                                    // carrier company.
                                    if (_transportOrderVehicle != null && _transportOrderVehicle.TransportVehicle.TransportVehicleLicenseOwnerId != null && _transportOrderVehicle.TransportVehicle.TransportVehicleLicenseOwner.CompanyId != null)
                                    {
                                        // CompanyId was checked for null just above, so the
                                        // conversion always receives a value.
                                        tVehicleOwnerCompanyId = Convert.ToInt32(_transportOrderVehicle.TransportVehicle.TransportVehicleLicenseOwner.CompanyId);
                                    }
                                    else
                                    {
                                        tVehicleOwnerCompanyId = _transportOrder.CarrierCompanyId;
                                    }

                                    // A new entry starts with RetryNumber 0 against a RetryCount
                                    // of 3.
                                    var newUetdsQueryQueue = new UETDSQueryQueue()
                                    {
                                        CompanyId = tVehicleOwnerCompanyId,
                                        TransportOrderId = _transportOrder.Id,
                                        RetryCount = 3,
                                        CreatedOn = DateTime.Now,
                                        RetryNumber = 0,
                                        UETDSProcessType = UETDProcessType.CancelNotify,
                                        TransportNotificationStatus = TransportNotificationStatus.NotInTransit,
                                    };

                                    _uetdsQueryQueueService.InsertUETDSQueryQueue(newUetdsQueryQueue);
                                }
                            }

                            // The cancellation is logged under the update activity type with the
                            // order number.
                            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportOrder.Update"), _transportOrder.TransportOrderNumber);

                            //insert transport order history
                            TransportOrderHistory transportOrderHistory = new TransportOrderHistory()
                            {
                                TransportOrderId = _transportOrder.Id,
                                TransportOrderStatusId = transportOrderStatus.Id,
                                TransportOrderStatusChangeDate = DateTime.Now,
                                UserId = _workContext.CurrentUser.Id
                            };
                            // A history row records the cancelled status, the current time and the
                            // acting user; these rows are what TransportOrderHistoryList pages
                            // through.
                            _transportOrderHistoryService.InsertTransportOrderHistory(transportOrderHistory);

                            // Mail is sent only when the transport setting enables it, after all
                            // the database writes above.
                            if (_transportSettings.SendMailOnCancelledTransportOrders)
                            {
                                //send notification email
                                _workflowMessageService.SendTransportOrderCancelledMail(_transportOrder, _workContext.WorkingLanguage.Id);
                            }

                            result = true;
                            message = "";
                        }
                        else
                        {
                            message = _localizationService.GetResource("Web.TransportOrders.Status.Cancelled.NotFound");
                        }
                    }
                    else
                    {
                        message = _localizationService.GetResource("Web.TransportOrders.Cannot.Be.Cancelled");
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportOrders.ContractorCompany.NotEqual.Current");
                }
            }

            // Every path ends here, and result is true with an empty message only after a full
            // cancellation.
            return Json(new { result = result, message = message });
        }

        #endregion

        #region Utilities

        /// <summary>
        /// PrepareTransportOrderModel
        /// </summary>
        /// <param name="model"></param>
        /// <param name="transportRequest"></param>
        private void PrepareTransportOrderModel(TransportOrderModel model, TransportRequest transportRequest)
        {
            // This builds a model for an order from a request alone: the order factory gets no
            // order entity, and then the nested TransportRequestModel is filled from the same
            // request.
            _transportOrderModelFactory.PrepareTransportOrderModel(model, null, transportRequest);

            _transportRequestModelFactory.PrepareTransportRequestModel(model.TransportRequestModel, transportRequest);
        }

        /// <summary>
        /// FilterUnnecassaryErrors
        /// </summary>
        /// <param name="modelState"></param>
        private void FilterUnnecassaryErrors(ModelStateDictionary modelState)
        {
            // This drops validation entries for the listed vehicle and planned-loading fields, so
            // they do not count toward ModelState validity. Keys are gathered first and removed
            // afterwards, because removing entries while enumerating the dictionary would throw an
            // InvalidOperationException.
            List<string> keysToRemove = new List<string>();

            foreach (var modelStateKVP in modelState)
            {
                if (modelStateKVP.Key.Equals("NewTransportOrderVehicleModel.TransportVehicleId"))
                {
                    keysToRemove.Add(modelStateKVP.Key);
                }
                if (modelStateKVP.Key.Equals("NewTransportOrderVehicleModel.DriverUserId"))
                {
                    keysToRemove.Add(modelStateKVP.Key);
                }
                if (modelStateKVP.Key.Equals("NewTransportOrderVehicleModel.WaybillNumber"))
                {
                    keysToRemove.Add(modelStateKVP.Key);
                }
                if (modelStateKVP.Key.Equals("NewTransportOrderVehicleModel.VehicleLeaveKM"))
                {
                    keysToRemove.Add(modelStateKVP.Key);
                }
                if (modelStateKVP.Key.Equals("TransportRequestModel.PlannedLoadingDateTime"))
                {
                    keysToRemove.Add(modelStateKVP.Key);
                }
            }

            for (int i = 0; i < keysToRemove.Count; i++)
            {
                modelState.Remove(keysToRemove[i]);
            }
        }
        #endregion

        #region Ajax

        /// <summary>
        /// TransportOrderHistoryList
        /// </summary>
        /// <param name="command"></param>
        /// <param name="transportOrderId"></param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderHistoryList(GridCommand command, int transportOrderId)
        {
            // Unlike the other actions here, a missing permission throws instead of returning a
            // view or JSON.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderHistory))
                throw new UnauthorizedAccessException("ManageTransportOrderHistory");

            // Grid pages are 1-based and are turned into the service's page index by subtracting
            // one; for example, grid page 3 with size 20 requests pageIndex 2.
            var TransportOrderHistories = _transportOrderHistoryService.GetAllTransportOrderHistory(
                transportOrderId: transportOrderId,
                transportOrderStatusId: null,
                userId: null,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize);

            // Total uses TotalCount from the paged result rather than the size of the current
            // slice, so the grid can offer the remaining pages.
            var gridModel = new GridModel<TransportOrderHistoryModel>
            {
                Data = TransportOrderHistories.Select(x =>
                {
                    return x.ToModel<TransportOrderHistory, TransportOrderHistoryModel>();
                }),
                Total = TransportOrderHistories.TotalCount
            };

            return Json(gridModel);
        }
        #endregion
    }

}
