using System;
using System.Linq;
using System.Web.Mvc;
using System.Web.Routing;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Web.Framework.Controllers
{
    /// <summary>
    /// Sends the users of a company that still has transportation licences to upload to the company's
    /// licence page, until they are uploaded (pages of the Company and Document controllers stay open)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class IsCompanyUploadPendingAttribute : ActionFilterAttribute
    {
        /// <summary>
        /// Checks the signed-in user's company before the action runs
        /// </summary>
        /// <param name="filterContext">Filter context</param>
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var controller = filterContext.ActionDescriptor.ControllerDescriptor.ControllerName;
            if (controller == "Company" || controller == "Document" || filterContext.HttpContext.Request.HttpMethod != "GET")
                return;

            var user = EngineContext.Current.Resolve<IWorkContext>().CurrentUser;
            if (user?.Company?.CompanyTransportationLicenses != null
                && user.Company.CompanyTransportationLicenses.Any(l => l.ApprovalStatus == DocumentApprovalStatus.UploadPending))
                filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary
                {
                    { "controller", "Company" }, { "action", "TransportationLicenses" }
                });
        }
    }
}
