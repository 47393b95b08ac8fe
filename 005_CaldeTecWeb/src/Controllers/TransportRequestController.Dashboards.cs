/*
 * Five POST actions each return JSON holding one count, such as { count = 5 }, for dashboard
 * tiles. Most first pick a transport request status with GetAllTransportRequestStatus, take its
 * first match and count requests with that status's Id. They read the injected
 * _transportRequestService, _reportService and _workContext, keep no state between calls, and can
 * be called in any order.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportRequestController : BaseSystemController
    {
        [HttpPost]
        public ActionResult GetOpenTransportRequests()
        {
            var tempcount = 0;
            // The first matching status's Id is read directly, so at least one status must match
            // these arguments.
            var publishedTransportRequestStatus = _transportRequestService.GetAllTransportRequestStatus(null, null, true).FirstOrDefault();

            tempcount = _transportRequestService.GetAllTransportRequests(transportRequestStatusId: publishedTransportRequestStatus.Id).TotalCount;

            return Json(new { count = tempcount });
        }
        [HttpPost]
        public ActionResult GetExpiredTransportRequests()
        {
            var tempcount = 0;
            
            // The total adds expiring requests from the report service to requests whose status
            // has isPublished false, e.g. 3 + 2 gives 5.
            tempcount =  _reportService.GetAllExpiringTransportRequests().TotalCount;

            var publishedTransportRequestStatus = _transportRequestService.GetAllTransportRequestStatus(isPublished: false).FirstOrDefault();
            tempcount += _transportRequestService.GetAllTransportRequests(transportRequestStatusId: publishedTransportRequestStatus.Id).TotalCount;

            return Json(new { count = tempcount });
        }
        [HttpPost]
        public ActionResult GetClosedTransportRequests()
        {
            var tempcount = 0;
            int acceptedTransportRequestStatusId = _transportRequestService
                .GetAllTransportRequestStatus(null, false, false, false)
                .FirstOrDefault().Id;
            // A request counts only if at least one of its biddings has a status with
            // IsBiddingAccepted true.
            tempcount = _transportRequestService
                .GetAllTransportRequests(transportRequestStatusId: acceptedTransportRequestStatusId).Where(x => x.TransportRequestBiddings.Count > 0 && 
                    x.TransportRequestBiddings.FirstOrDefault(y=>y.TransportRequestBiddingStatus.IsBiddingAccepted == true) != null
                    ).Count();

            return Json(new { count = tempcount });
        }
        [HttpPost]
        public ActionResult TransportRequestsDashboard()
        {
            var tempcount = 0;

            // Scopes the count to the current user's company, public requests, and the company's
            // CompanyCategoryId as the targeting category.
            tempcount = _transportRequestService.GetAllTransportRequests(
                ownerCompanyId: _workContext.CurrentUser.CompanyId,
                currentUser: _workContext.CurrentUser, isPublic: true, targetingCategoryId: _workContext.CurrentUser.Company.CompanyCategoryId).TotalCount;

            return Json(new { count = tempcount });
        }
        [HttpPost]
        public ActionResult MyTransportRequestsDashboard()
        {
            var tempcount = 0;

            var publishedTransportRequestStatus = _transportRequestService.GetAllTransportRequestStatus(null, null, true).FirstOrDefault();
            // The company Id is passed as the first positional argument, with the user and status
            // passed by name.
            tempcount = _transportRequestService.GetAllTransportRequests(
                _workContext.CurrentUser.CompanyId,
                currentUser: _workContext.CurrentUser,
                transportRequestStatusId: publishedTransportRequestStatus.Id).TotalCount;

            return Json(new { count = tempcount });
        }
    }
}
