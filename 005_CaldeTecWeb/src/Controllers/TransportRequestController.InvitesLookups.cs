/*
 * Serves the Ajax and grid calls around transport requests. It clears FAQ answers and builds
 * dropdown JSON for statuses and invitable companies. It bulk-invites companies, copies bidding
 * settings from the company's latest other request, and reports destination counts and types. It
 * lists requests that can follow a transport order, deletes watch lists, and computes how much
 * material is still unassigned. Each action uses the injected permission, localization, transport
 * request, destination and model-factory services plus the current user from the work context.
 * Most JSON actions start with success false and a failure message, and overwrite both only after
 * every check passes. The grid action here ends by returning the answer-list action so the grid
 * redraws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using Telerik.Web.Mvc;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Users;
using CaldeTec.Services.Materials;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Web.Factories.Abstract;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportRequestController : BaseSystemController
    {
        #region Grid: Faq Answers

        /// <summary>
        /// Clears the answer on an FAQ but keeps the question and the record. The record cleared is
        /// loaded by id, while the returned grid is rebuilt from transportRequestFaqId. Either the
        /// manage-all or the manage-my permission passes the first gate.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestFaqAnswerDelete(GridCommand command, int id, int transportRequestFaqId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests) && !_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequests"));

            var transportRequestFaq = _transportRequestService.GetTransportRequestFaqById(id);
            if (transportRequestFaq == null)
                return Content(_localizationService.GetResource("Web.TransportRequestFaq.NotFound"));

            // A caller holding only ManageMyTransportRequests must belong to the company that owns
            // the FAQ's request. ManageTransportRequests skips this check. The TransportRequest
            // navigation must be loadable here.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests) && transportRequestFaq.TransportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequests"));

            // Answer, answerer and date are nulled together so the record reads as unanswered
            // everywhere. LastUpdatedByUserId records who cleared it.
            transportRequestFaq.Answer = null;
            transportRequestFaq.AnsweredByUserId = null;
            transportRequestFaq.AnsweredDate = null;
            transportRequestFaq.LastUpdatedByUserId = _workContext.CurrentUser.Id;
            _transportRequestService.UpdateTransportRequestFaq(transportRequestFaq);

            // The request number and the FAQ id are the format arguments for the localized
            // activity text.
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestFaqAnswerDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestFaqAnswer.Delete"), transportRequestFaq.TransportRequest.TransportRequestNumber, id);

            // The answer-list action returns the refreshed grid data and repeats its own
            // permission and existence checks.
            return TransportRequestFaqAnswerList(command, transportRequestFaqId);
        }


        #endregion

        #region AjaxMethods

        /// <summary>
        /// Builds dropdown items. A non-blank label is inserted at position 0 of the list the
        /// service returned, as a placeholder with Id 0. Ids of 0 or less become an empty string,
        /// so the placeholder posts no value. For example, label "Select" with selectedId 0 gives a
        /// first item of id "", text "Select", isSelected true. AllowGet lets the dropdown load it
        /// with a GET.
        /// </summary>
        public ActionResult AllTransportRequestStatuses(string label, int selectedId)
        {
            var result = _transportRequestService.GetAllTransportRequestStatus();

            if (!string.IsNullOrWhiteSpace(label))
                result.Insert(0, new TransportRequestStatus { StatusDescription = label, Id = 0 });

            var query = result.Select(m => new
            {
                id = m.Id > 0 ? m.Id.ToString() : "",
                text = m.StatusDescription,
                isSelected = m.Id == selectedId
            }).ToList();

            return new JsonResult { Data = query, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Same item shape as the status list, but the companies come from the model factory's
        /// invitee list for the request. With selectedId null, no item is marked selected, because
        /// an int compared to a null int? is false.
        /// </summary>
        [HttpPost]
        public ActionResult AllAvailableInviteCompanies(string label, int? selectedId, int transportRequestId)
        {
            var result = _transportRequestModelFactory.GetTransportRequestInvitees(transportRequestId);

            if (!string.IsNullOrWhiteSpace(label))
                result.Insert(0, new Company { CompanyName = label, Id = 0 });

            var query = result.Select(m => new
            {
                id = m.Id > 0 ? m.Id.ToString() : "",
                text = m.CompanyName,
                isSelected = m.Id == selectedId
            }).ToList();

            return new JsonResult { Data = query, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// The message starts as the no-access text so the permission failure can return at once.
        /// The counting of inserted companies is left to the model factory.
        /// </summary>
        [HttpPost]
        public ActionResult InsertTransportRequestInvitees(int transportRequestId, int[] companyIds)
        {
            var success = false;
            var message = _localizationService.GetResource("web.common.no.access");
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestInvitees))
                return Json(new { success, message });

            var transportRequest = _transportRequestService.GetTransportRequestById(transportRequestId);
            if (transportRequest == null)
            {
                message = _localizationService.GetResource("Web.TransportRequests.NotFound");
                return Json(new { success, message });
            }

            // The factory reports how many of the given companies it actually inserted.
            // companyIds.Length is read afterwards, so the array must be non-null. For example, 5
            // ids with 3 inserted give "…: 3/5".
            var insertedCount = _transportRequestModelFactory.InsertTransportRequestInviteesHelper(transportRequest, companyIds);
            success = true;
            message = string.Format("{0}: {1}/{2}", _localizationService.GetResource("Web.TransportRequest.Invitees.Insert.Success"), insertedCount, companyIds.Length);

            return Json(new { success, message });
        }

        /// <summary>
        /// currentId only has to name an existing request. The values returned come from a
        /// different request: the caller's company's request with the highest Id other than
        /// currentId. A missing current request or no other request leaves success false with the
        /// not-found message.
        /// </summary>
        [HttpPost]
        public ActionResult GetLastBiddingInfo(int currentId)
        {
            var success = false;
            var message = _localizationService.GetResource("Web.TransportRequests.NotFound");
            object result = null;

            if (_transportRequestService.GetTransportRequestById(currentId) != null)
            {
                // Excluding currentId stops a request from copying itself. Ordering by descending
                // Id treats the highest Id as the most recent.
                var lastOrDefault = _transportRequestService.GetAllTransportRequests(_workContext.CurrentUser.CompanyId)
                    .Where(x => x.Id != currentId)
                    .OrderByDescending(x => x.Id)
                    .FirstOrDefault();
                if (lastOrDefault != null)
                {
                    // RequiredLicenseList is filled only when settings let users choose licenses.
                    // The comma-separated ids are split with empty entries dropped, so "4,,7"
                    // becomes [4, 7]. A non-numeric entry makes Convert.ToInt32 throw.
                    // HideCompanyName copies the old request's choice only when users may choose;
                    // otherwise the site-wide HideContractorCompanyNames setting is used.
                    result = new
                    {
                        TransportRequestBiddingTypeId = lastOrDefault.TransportRequestBiddingTypeId,
                        RequiredLicenseList = _transportSettings.UsersCanChooseRequiredLicenses && !string.IsNullOrWhiteSpace(lastOrDefault.RequiredLicenseIds) ? Array.ConvertAll(lastOrDefault.RequiredLicenseIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), Convert.ToInt32) : null,
                        HasGuarenteeOfTonnagePerVehicle = lastOrDefault.HasGuarenteeOfTonnagePerVehicle,
                        GuarenteeOfTonnagePerVehicle = lastOrDefault.GuarenteeOfTonnagePerVehicle,
                        HasStopoverCost = lastOrDefault.HasStopoverCost,
                        HasAccommodationCost = lastOrDefault.HasAccommodationCost,
                        HasFinancialLiabilityInsurance = lastOrDefault.HasFinancialLiabilityInsurance,
                        IsPublic = lastOrDefault.IsPublic,
                        HideCompanyName = _transportSettings.UsersCanChooseToHideCompanyName ? lastOrDefault.HideCompanyName : _transportSettings.HideContractorCompanyNames,
                        TransportRequestPaymentTypeId = lastOrDefault.TransportRequestPaymentTypeId,
                        TransportRequestPaymentDetail = lastOrDefault.TransportRequestPaymentDetail,
                        TargetingCategoryId = lastOrDefault.TargetingCategoryId
                    };
                    success = true;
                    message = "";
                }
            }

            return Json(new { success, message, result });
        }

        /// <summary>
        /// Returns the request's invitable companies as select items. Every item gets Selected
        /// equal to selectAll. A soft-deleted request is reported the same way as a missing one.
        /// </summary>
        [HttpPost]
        public ActionResult GetFavoriteInviteCompanies(int transportRequestId, bool selectAll)
        {
            var success = false;
            var message = _localizationService.GetResource("Web.TransportRequests.NotFound");
            var result = new List<SelectListItem>();

            var transportRequest = _transportRequestService.GetTransportRequestById(transportRequestId);
            if (transportRequest != null && !transportRequest.IsDeleted)
            {
                result = _transportRequestModelFactory.GetTransportRequestInvitees(transportRequest.Id).Select(x => new SelectListItem { Selected = selectAll, Text = x.CompanyName, Value = x.Id.ToString() }).ToList();
                success = true;
                message = "";
            }

            return Json(new { success, message, result });
        }

        /// <summary>
        /// Returns the count of non-deleted destinations and a destination type id. t equal to 1
        /// selects the loading type; any other value, such as 2, selects the unloading type.
        /// </summary>
        [HttpPost]
        public ActionResult GetTransportRequestDestinationInfo(int transportRequestId, int t)
        {
            var success = false;
            var message = _localizationService.GetResource("web.common.no.access");
            var destinationCount = 0;
            var destinationTypeId = 0;

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestDestinations))
                return Json(new { success, message, destinationCount, destinationTypeId });

            var transportRequest = _transportRequestService.GetTransportRequestById(transportRequestId);
            if (transportRequest == null)
            {
                message = _localizationService.GetResource("Web.TransportRequest.NotFound");
                return Json(new { success, message, destinationCount, destinationTypeId });
            }

            // Destination types are chosen by their flags, taking the first type flagged as
            // loading and the first flagged as unloading.
            var destinationTypes = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes().ToList();
            var loadingType = destinationTypes.FirstOrDefault(x => x.IsLoadingDestination);
            var unloadingType = destinationTypes.FirstOrDefault(x => x.IsUnloadingDestination);
            // This early return fires only when neither type exists.
            if (loadingType == null && unloadingType == null)
            {
                message = _localizationService.GetResource("Web.TransportRequests.DestinationTypes.NotFound");
                return Json(new { success, message, destinationCount, destinationTypeId });
            }

            // Soft-deleted destinations are not counted.
            destinationCount = transportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted).Count();
            destinationTypeId = loadingType.Id;

            success = true;
            message = "OK";
            if (t != 1)
                destinationTypeId = unloadingType.Id;

            return Json(new { success, message, destinationCount, destinationTypeId });
        }

        /// <summary>
        /// Lists, page by page, the requests the current user may see. When the order exists, only
        /// requests whose first loading point is in the same city as the order's last unloading
        /// point are kept. Without an order nothing is filtered. Total is the service's count,
        /// taken before the city filter runs.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult AvailableTransportRequestList(GridCommand command, int currentTransportOrderId)
        {
            // The first type returned by each query is used as the loading and the unloading type
            // respectively.
            var loadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, true).FirstOrDefault();
            var unloadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(isUnloadingDestination: true).FirstOrDefault();
            TransportRequestDestination lastUnloadingDestination = null;

            var currentTransportOrder = _transportOrderService.GetTransportOrderById(currentTransportOrderId);
            // The last unloading point is the non-deleted unloading destination with the highest
            // TransportationRouteSequence on the order's request.
            if (currentTransportOrder != null)
                lastUnloadingDestination =
                    currentTransportOrder.TransportRequest.TransportRequestDestinations.
                    Where(x => !x.IsDeleted && x.TransportRequestDestinationTypeId == unloadingType.Id).
                    OrderByDescending(x => x.TransportationRouteSequence).FirstOrDefault();

            // Besides the paging values, only the current user and a few false flags are passed.
            // GridCommand.Page is 1-based and pageIndex is 0-based, so page 1 maps to index 0.
            var transportRequests = _transportRequestService.GetAllTransportRequests(null, null, null, null, null, false, false, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, _workContext.CurrentUser, null, null, null, false,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize);

            var gridModel = new GridModel<TransportRequestModel>
            {
                Data = transportRequests.Where(x =>
                {
                    // The first loading point is the non-deleted loading destination with the
                    // lowest route sequence. Example: the last unloading point is in city 12. A
                    // request loading first (sequence 1) in city 12 and later in city 5 is kept. A
                    // request with no loading point is dropped.
                    var firstLoadingPoint = x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationTypeId == loadingType.Id).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault();
                    if (lastUnloadingDestination != null)
                        return firstLoadingPoint != null && firstLoadingPoint.TransportDestination.CityId == lastUnloadingDestination.TransportDestination.CityId;
                    return true;
                }).Select(x =>
                {
                    var tr = x.ToModel();

                    // System admins see stored names. Other users see a masked name only for
                    // another company's request that has HideCompanyName set.
                    if (_workContext.CurrentUser.IsSystemAdmin())
                        return tr;

                    if (x.CompanyId != _workContext.CurrentUser.CompanyId && x.HideCompanyName)
                        tr.CompanyName = _stringHelper.HideCompanyName(tr.CompanyName);
                    return tr;
                }),
                Total = transportRequests.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// A missing or already deleted watch list gets the not-found message. The activity log
        /// records the id.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteWatchList(int id)
        {
            var success = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestWatchLists");
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestWatchLists))
                return Json(new { success, message });
            var transportRequestWatchList = _transportRequestService.GetTransportRequestWatchListById(id);
            if (transportRequestWatchList == null || transportRequestWatchList.IsDeleted)
            {
                message = _localizationService.GetResource("Web.TransportRequests.WatchLists.NotFound");
                return Json(new { success, message });
            }
            _transportRequestService.DeleteTransportRequestWatchList(transportRequestWatchList, false);
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestWatchListDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportRequestWatchList.Delete"), id);
            success = true;
            message = "";
            return Json(new { success, message });
        }

        /// <summary>
        /// Computes the weight of a material still to be unloaded for the destination's request.
        /// That is the loaded OrderWeight summed over all loading destinations, minus the weight
        /// already assigned to unloading destinations. Example: loading 30 and 20, unloading 15,
        /// gives 35. The destination is used only to find its request id.
        /// </summary>
        [HttpPost]
        public ActionResult GetTotalUnloadingMaterialInfo(int transportRequestDestinationId, int materialId)
        {
            var success = false;
            var message = _localizationService.GetResource("Web.TransportRequests.Destinations.NotFound");
            decimal? totalMaterial = null;

            var destination = _transportRequestDestinationService.GetTransportRequestDestinationById(transportRequestDestinationId);
            if (destination != null)
            {
                if (_materialService.GetMaterialById(materialId) != null)
                {
                    var loadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, true).FirstOrDefault();
                    var unloadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(isUnloadingDestination: true).FirstOrDefault();

                    var materials = _transportRequestDestinationService.GetAllTransportRequestDestinationMaterials(destination.TransportRequestId, loadingType.Id, materialId);
                    // Without any loading record for this material, the request reports the
                    // no-loading-materials message and totalMaterial stays null.
                    if (materials.FirstOrDefault() != null)
                    {
                        var destinationMaterials = _transportRequestDestinationService.GetAllTransportRequestDestinationMaterials(destination.TransportRequestId, unloadingType.Id, materialId);

                        totalMaterial = materials.Sum(x => x.OrderWeight) - destinationMaterials.Sum(x => x.OrderWeight);
                        success = true;
                        message = "";
                    }
                    else
                    {
                        message = _localizationService.GetResource("Web.TransportRequest.NoLoadingMaterials");
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.Materials.NotFound");
                }
            }

            return Json(new { success, message, totalMaterial });
        }
        #endregion
    }
}
