/*
 * Serves JSON endpoints for transport requests: attaching files with at most one offer template
 * per request, asking and answering FAQ questions with user messages, finalizing project requests
 * and denying their remaining bids, and cancelling requests, plus a weight total and two dashboard
 * feeds. Each write action starts with a false result and a localized "no access" message. It
 * clears both only on success and always returns the pair as {Result, Message}. Ownership is
 * checked by comparing the request's CompanyId with the current user's company, and every
 * successful change is written to the user activity log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Security;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportRequestController : BaseSystemController
    {
        #region TransportRequestFile

        /// <summary>
        /// Adds a file to a request and needs the project request creation permission. When the
        /// file type is an offer template, any existing offer-template file on the request is
        /// deleted and logged first. Example: a request holds a template with document 10 and
        /// document 11 is uploaded as a template, so 10 is deleted and logged, then 11 is inserted
        /// and logged.
        /// </summary>
        [HttpPost]
        public ActionResult InsertTransportRequestFile(TransportRequestFileModel model)
        {
            var result = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                                         nameof(StandardPermissionProvider.CreateProjectTransportRequest));

            if (_permissionService.Authorize(StandardPermissionProvider.CreateProjectTransportRequest))
            {
                var transportRequest = _transportRequestService.GetTransportRequestById(model.TransportRequestId);
                if (transportRequest != null && transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                {
                    return Json(new { Result = result, Message = _localizationService.GetResource("Web.TransportRequests.Company.NotEqual") });
                }
                // TransportRequestFileTypeId must have a value here, because .Value is read
                // without a check.
                var transportRequestFileType = _transportRequestService.GetTransportRequestFileTypeById(model.TransportRequestFileTypeId.Value);
                if (transportRequestFileType != null && transportRequestFileType.IsOfferTemplate)
                {
                    //delete others if have.
                    var transportRequestFileOfferTemplate = _transportRequestService.GetAllTransportRequestFiles(transportRequestId: model.TransportRequestId).FirstOrDefault(x => x.TransportRequestFileType.IsOfferTemplate);
                    // Only the first existing offer-template file is deleted before the new one is
                    // added.
                    if (transportRequestFileOfferTemplate != null)
                    {
                        var transportRequestFileDocumentId =
                            transportRequestFileOfferTemplate.DocumentId;
                        _transportRequestService.DeleteTransportRequestFile(transportRequestFileOfferTemplate, false);

                        _userActivityService.InsertActivity(
                            SystemActivityLogTypes.TransportRequestFileDelete.SystemKeyword,
                            _localizationService.GetResource(
                                "ActivityLog.TransportRequestFile.Delete"),
                            transportRequestFileDocumentId);
                    }

                }
                // The uploader and the live flag are set on the server and are not taken from the
                // posted model.
                var transportRequestFile = model.ToEntity<TransportRequestFile>();
                transportRequestFile.UserId = _workContext.CurrentUser.Id;
                transportRequestFile.IsDeleted = false;
                _transportRequestService.InsertTransportRequestFile(transportRequestFile);

                _userActivityService.InsertActivity(
               SystemActivityLogTypes.TransportRequestFileInsert.SystemKeyword,
               _localizationService.GetResource(
                   "ActivityLog.TransportRequestFile.Insert"),
               model.DocumentId);

                result = true;
                message = "";
            }

            return Json(new { Result = result, Message = message });
        }

        #endregion

        #region TransportRequestFaq

        /// <summary>
        /// Adds a question to a request for users holding either request-management permission,
        /// then messages the request's owner. The message is sent after the insert and carries the
        /// new FAQ's Id along with the request id.
        /// </summary>
        [HttpPost]
        public ActionResult InsertTransportRequestFaqQuestion(TransportRequestFaqModel model)
        {
            var result = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                                        nameof(StandardPermissionProvider.ManageTransportRequests));

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests) || _permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
            {
                var transportRequest = _transportRequestService.GetTransportRequestById(model.TransportRequestId);
                if (transportRequest != null)
                {
                    var transportRequestFaq = model.ToEntity<TransportRequestFaq>();
                    transportRequestFaq.AskedByUserId = _workContext.CurrentUser.Id;
                    transportRequestFaq.IsDeleted = false;
                    _transportRequestService.InsertTransportRequestFaq(transportRequestFaq);

                    //notify
                    _userMessageService.SendMessage("", String.Format(_localizationService.GetResource("Web.TransportRequests.Faq.Question.Insert.UserMessage"), transportRequest.TransportRequestNumber),
                    _workContext.CurrentUser.Id, new[] { transportRequest.UserId }, true, false, null, model.TransportRequestId, null, transportRequestFaq.Id, null, null, false, false);

                    result = true;
                    message = "";
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportRequests.NotFound");
                }
            }

            return Json(new { Result = result, Message = message });
        }

        /// <summary>
        /// Answers a question on a request owned by the user's company. It sets the answer, the
        /// answering user and the time, then messages the user who asked.
        /// </summary>
        [HttpPost]
        public ActionResult InsertTransportRequestFaqAnswer(TransportRequestFaqModel model)
        {
            var result = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                                         nameof(StandardPermissionProvider.ManageTransportRequests));

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests) || _permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
            {
                var transportRequest = _transportRequestService.GetTransportRequestById(model.TransportRequestId);
                if (transportRequest != null)
                {
                    if (transportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                    {
                        return Json(new { Result = result, Message = _localizationService.GetResource("Web.TransportRequests.Company.NotEqual") });
                    }
                    var transportRequestFaq = _transportRequestService.GetTransportRequestFaqById(model.Id);
                    // The FAQ must belong to the posted request, so an FAQ id taken from another
                    // request is reported as not found.
                    if (transportRequestFaq != null && transportRequestFaq.TransportRequestId == transportRequest.Id)
                    {
                        transportRequestFaq.Answer = model.Answer;
                        transportRequestFaq.AnsweredByUserId = _workContext.CurrentUser.Id;
                        transportRequestFaq.AnsweredDate = DateTime.Now;
                        transportRequestFaq.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                        _transportRequestService.UpdateTransportRequestFaq(transportRequestFaq);

                        //notify
                        _userMessageService.SendMessage("", String.Format(_localizationService.GetResource("Web.TransportRequests.Faq.Answer.Insert.UserMessage"), transportRequest.TransportRequestNumber),
                        _workContext.CurrentUser.Id, new[] { transportRequestFaq.AskedByUserId }, true, false, null, model.TransportRequestId, null, transportRequestFaq.Id, null, null, false, false);

                        result = true;
                        message = "";
                    }
                    else
                    {
                        message = _localizationService.GetResource("Web.TransportRequests.Faq.NotFound");
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportRequests.NotFound");
                }
            }

            return Json(new { Result = result, Message = message });
        }

        #endregion

        #region TransportRequest

        /// <summary>
        /// Finalizes a project request owned by the user's company. It sets the status returned by
        /// the flag query below, then denies every bidding whose status differs from
        /// _trInvitedStatus, sending each bidder a user message and a mail in the current working
        /// language. Requests of any other type are reported as not found.
        /// </summary>
        [HttpPost]
        public ActionResult TransportRequestFinalize(int id)
        {
            var result = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                                         nameof(StandardPermissionProvider.ManageTransportRequests));

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests) || _permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
            {
                var transportRequest = _transportRequestService.GetTransportRequestById(id);
                if (transportRequest != null && transportRequest.TransportRequestType == TransportRequestType.Project)
                {
                    if (transportRequest.CompanyId == _workContext.CurrentUser.CompanyId)
                    {
                        // When the flag query returns no status, nothing is changed and the
                        // closed-status-missing message is returned.
                        var transportRequestStatus = _transportRequestService.GetAllTransportRequestStatus(null, false, false, false).FirstOrDefault();
                        if (transportRequestStatus != null)
                        {
                            transportRequest.TransportRequestStatusId = transportRequestStatus.Id;

                            // The request is saved before any bidder is notified, so a failing
                            // notification happens after the status change.
                            _transportRequestService.UpdateTransportRequest(transportRequest);

                            //deny others.
                            TransportRequestBiddingStatus _trInvitedStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(null, false, true, false, false, false, false).FirstOrDefault();
                            // _trInvitedStatus must be found, because its Id is read without a
                            // null check.
                            var others = _transportRequestBiddingService.GetAllTransportRequestBiddings(id).Where(x => x.TransportRequestBiddingStatusId != _trInvitedStatus.Id).ToList();
                            for (int i = 0; i < others.Count; i++)
                            {
                                var otherTransportRequestBidding = others[i];

                                //notify denied
                                _userMessageService.SendMessage("", String.Format(_localizationService.GetResource("Web.TransportRequests.Biddings.Denied.UserMessage.Project"), otherTransportRequestBidding.TransportRequest.TransportRequestNumber),
                                _workContext.CurrentUser.Id, new[] { otherTransportRequestBidding.BiddingUserId }, true, false, otherTransportRequestBidding.Id, otherTransportRequestBidding.TransportRequestId, null, null, null, null, false, false);
                                _workflowMessageService.SendBiddingDeniedMail(otherTransportRequestBidding, _workContext.WorkingLanguage.Id);
                            }

                            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestUpdate.SystemKeyword,
                                _localizationService.GetResource("ActivityLog.TransportRequest.Update"), transportRequest.TransportRequestNumber);

                            result = true;
                            message = "";
                        }
                        else
                        {
                            message = _localizationService.GetResource("Web.TransportRequests.Statuses.Closed.NotFound");
                        }
                    }
                    else
                    {
                        message = _localizationService.GetResource("Web.TransportRequests.Company.NotEqual");
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportRequests.NotFound");
                }
            }
            return Json(new { Result = result, Message = message });
        }

        /// <summary>
        /// Cancels a request owned by the user's company, allowed only while its status is the
        /// default one or a published one. The new status is the first one returned by the flag
        /// query. A cancellation mail is sent only when the transport setting enables it.
        /// </summary>
        [HttpPost]
        public ActionResult TransportRequestCancel(int id)
        {
            var result = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                                         nameof(StandardPermissionProvider.ManageMyTransportRequests));

            if (_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
            {
                var transportRequest = _transportRequestService.GetTransportRequestById(id);
                if (transportRequest != null)
                {
                    if (transportRequest.CompanyId == _workContext.CurrentUser.CompanyId)
                    {
                        if (transportRequest.TransportRequestStatus.IsDefaultStatus ||
                            transportRequest.TransportRequestStatus.IsPublished)
                        {
                            var transportRequestStatus = _transportRequestService.GetAllTransportRequestStatus(null, null, null, true).FirstOrDefault();
                            if (transportRequestStatus != null)
                            {
                                transportRequest.TransportRequestStatusId = transportRequestStatus.Id;

                                _transportRequestService.UpdateTransportRequest(transportRequest);

                                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestUpdate.SystemKeyword,
                                    _localizationService.GetResource("ActivityLog.TransportRequest.Update"), transportRequest.TransportRequestNumber);

                                if (_transportSettings.SendMailOnCancelledTransportRequests)
                                {
                                    _workflowMessageService.SendTransportRequestCancelledMail(transportRequest, _workContext.WorkingLanguage.Id);
                                }

                                result = true;
                                message = "";
                            }
                            else
                            {
                                message = _localizationService.GetResource("Web.TransportRequests.Status.Closed.NotFound");
                            }
                        }
                        else
                        {
                            message = _localizationService.GetResource("Web.TransportRequests.Cannot.Be.Cancelled");
                        }
                    }
                    else
                    {
                        message = _localizationService.GetResource("Web.TransportRequests.Company.NotEqual.Current");
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportRequests.NotFound");
                }
            }
            return Json(new { Result = result, Message = message });
        }

        /// <summary>
        /// Sums the order weight of the live materials at the first live loading destination and
        /// returns it with Result always true. Each missing step returns a total of 0. Example:
        /// materials of 1200 and 800 give 2000, and a linked order holding 1500 is updated to 2000.
        /// </summary>
        public JsonResult GetRequestTotalWeight(int transportRequestId)
        {
            var result = true;
            var total = (decimal)0;

            var transportRequest = _transportRequestService.GetTransportRequestById(transportRequestId);
            if (transportRequest == null)
            {
                return Json(new { Result = result, Total = total }, JsonRequestBehavior.AllowGet);
            }
            var requestViewDestinations = transportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted);
            if (requestViewDestinations.Count() <= 0)
            {
                return Json(new { Result = result, Total = total }, JsonRequestBehavior.AllowGet);
            }
            var loadingDestinaton = requestViewDestinations.FirstOrDefault(x => x.TransportDestination.IsLoadingDestination);
            if (loadingDestinaton == null)
            {
                return Json(new { Result = result, Total = total }, JsonRequestBehavior.AllowGet);
            }
            var loadingDestinatonMaterials = loadingDestinaton.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted);
            if (loadingDestinatonMaterials.Count() <= 0)
            {
                return Json(new { Result = result, Total = total }, JsonRequestBehavior.AllowGet);
            }

            total = loadingDestinatonMaterials.Sum(x => x.OrderWeight);

            var order = _transportOrderService.GetTransportOrderByTransportRequestId(transportRequestId);
            // The order is saved only when its stored total differs, so repeated calls with
            // unchanged materials cause no writes.
            if (order != null && order.TotalWeight != total)
            {
                order.TotalWeight = total;
                _transportOrderService.UpdateTransportOrder(order);
            }

            return Json(new { Result = result, Total = total }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns three counts: all orders, assigned orders, and orders with no vehicle row. The
        /// assigned count has one entry per order-vehicle row, so an order with two vehicles counts
        /// twice, while Except yields distinct orders.
        /// </summary>
        [HttpPost]
        public ActionResult RequestsVehiclesDashboard()
        {
            var allOrders = _transportOrderService.GetAllTransportOrders();
            var assignedOrders = _transportOrderVehicleService.GetAllTransportOrderVehicles().Select(x => x.TransportOrder);
            var notAssignedOrders = allOrders.Except(assignedOrders);
            return Json(new { Data = new int[] { allOrders.TotalCount, assignedOrders.Count(), notAssignedOrders.Count() } });
        }
        /// <summary>
        /// Builds counts of invitations sent to the user's company for each of the eight days
        /// before today, plus today's count separately. Each label is the abbreviated day name and
        /// short date in the working language's culture. Example: on a Wednesday the labels run
        /// from the Tuesday eight days back through yesterday.
        /// </summary>
        [HttpPost]
        public ActionResult TransportRequestInvitesDashboard()
        {
            var labels = new List<string>();
            var values = new List<int>();
            var dtToday = DateTime.Today;

            var dfi = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false).DateTimeFormat;
            for (var dt = dtToday.AddDays(-8); dt < dtToday; dt = dt.AddDays(1))
            {
                labels.Add(string.Format("{0} ({1:d})", dfi.GetAbbreviatedDayName(dt.DayOfWeek), dt));
                // Expiry is compared with today, not with the charted day, so invitations to
                // requests that have since expired drop out of past days' counts.
                var requests = _transportRequestService.GetAllTransportRequestInvitees(_workContext.CurrentUser.CompanyId, invitationDateFrom: dt, invitationDateTo: dt.AddDays(1)).Where(x => !x.TransportRequest.TransportRequestExpireDate.HasValue || x.TransportRequest.TransportRequestExpireDate > dtToday);
                values.Add(requests.Count());
            }

            var requestsToday = _transportRequestService.GetAllTransportRequestInvitees(_workContext.CurrentUser.CompanyId, invitationDateFrom: dtToday, invitationDateTo: dtToday.AddDays(1)).Where(x => !x.TransportRequest.TransportRequestExpireDate.HasValue || x.TransportRequest.TransportRequestExpireDate > dtToday);
            return Json(new { Labels = labels, Values = values, ValueToday = requestsToday.Count() });
        }

        #endregion
    }
}
