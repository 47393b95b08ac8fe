/*
 * Serves two paged transport order lists for the current user's company, each as a page action
 * plus a grid action that the page posts its filters to. List, TransportOrderList and GoToOrder
 * need ManageTransportOrdersAssigned and match orders by carrier company. MyList and
 * TransportOrderMyList need ManageTransportOrdersOpened and also filter by the user's authorized
 * transport destinations. The page actions build the filter model through the model factory, and
 * the grid actions return JSON with one page of rows plus per-status counts. The first grid action
 * saves its filters as user attributes, while the second saves them in cookies that MyList reads
 * back on the next load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Services.Security;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        #region Actions
        /// <summary>
        /// Per-status counts are built in memory: all of the company's orders are loaded once and
        /// filtered for each status. For example, orders with statuses A, A, B give A = 2 and B =
        /// 1, and any status with no orders gets 0.
        /// </summary>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrdersAssigned))
                return AccessDeniedView();

            var model = new TransportOrderListModel();

            var transportOrderStatuses = _transportOrderStatusService.GetAllTransportOrderStatus(showActive: false).ToList();

            var waybillTypes = _waybillTypeService.GetAllWaybillTypes().ToList();

            // The identity Select followed by ToList gives the factory its own list rather than
            // the user's collection.
            var authorizedTransportDestinations = _workContext.CurrentUser.AuthorizedTransportDestinations.Select(x => x).ToList<CaldeTec.Core.Domain.TransportDestinations.TransportDestination>();

            // This call fills the model before the counts are added, so count entries follow the
            // order of transportOrderStatuses.
            _transportOrderModelFactory.PrepareTransportOrderListModel(model, transportOrderStatuses, waybillTypes, authorizedTransportDestinations);

            // Only carrierCompanyId is passed, so these counts ignore every filter on the page.
            var allCounts = _transportOrderService.GetAllTransportOrders(carrierCompanyId: _workContext.CurrentUser.CompanyId);
            foreach (var status in transportOrderStatuses)
            {
                // Each status scans the whole result again, so the cost grows with statuses times
                // orders.
                var statusOrderCount = allCounts.Where(x => x.TransportOrderStatusId == status.Id).Count();
                model.CountListByStatus.Add(new KeyValuePair<TransportOrderStatus, int>(status, statusOrderCount));
            }

            return View(model);
        }

        /// <summary>
        /// A denied request gets the localized NoAccess text, filled with the permission name, as
        /// plain content instead of a view.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderList(Telerik.Web.Mvc.GridCommand command, TransportOrderListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrdersAssigned))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageTransportOrdersAssigned)));

            // The date filters are stored on the user before the query runs.
            if (model.SearchOrderDateFrom != null)
                _genericAttributeService.SaveAttribute(_workContext.CurrentUser, CaldeTec.Core.Domain.Users.SystemUserAttributeNames.CompanyOpenOrderDateFrom, model.SearchOrderDateFrom);

            if (model.SearchOrderDateTo != null)
            {
                // The value is stored before the one-day shift below, so the saved attribute keeps
                // the day the user picked.
                _genericAttributeService.SaveAttribute(_workContext.CurrentUser, CaldeTec.Core.Domain.Users.SystemUserAttributeNames.CompanyOpenOrderDateTo, model.SearchOrderDateTo);
                // Tarih aynı günü görecek şekilde 1 gün arttırdık(00:00)
                model.SearchOrderDateTo = model.SearchOrderDateTo.Value.AddDays(1);
            }

            if (model.SearchTransportOrderStatusId != null)
            {
                _genericAttributeService.SaveAttribute(_workContext.CurrentUser, CaldeTec.Core.Domain.Users.SystemUserAttributeNames.TransportOrderListTabStatusId, model.SearchTransportOrderStatusId.Value.ToString());
            }

            // The positional arguments put the status filter third and the carrier company id
            // fourth. The grid's Page is converted to the zero-based pageIndex by subtracting 1.
            var transportOrders = _transportOrderService.GetAllTransportOrders(
                null, null, model.SearchTransportOrderStatusId, _workContext.CurrentUser.CompanyId, null,
                null, null, null, null, null, null, null, null,
                model.SearchOrderDateFrom, model.SearchOrderDateTo, false,
                transportOrderVehiclePlateNumber: model.SearchVehiclePlateNumber,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize, transportOrderWaybillNumber: model.SearchWaybillNumber);

            // This uses the same date, plate and waybill filters but no status filter and no
            // paging. The flag counts below therefore cover every status, not just the selected
            // one.
            var lastDayTransportOrders = _transportOrderService.GetAllTransportOrders(
                carrierCompanyId: _workContext.CurrentUser.CompanyId,
                transportOrderDateFrom: model.SearchOrderDateFrom,
                transportOrderDateTo: model.SearchOrderDateTo,
                transportOrderVehiclePlateNumber: model.SearchVehiclePlateNumber, transportOrderWaybillNumber: model.SearchWaybillNumber);

            _transportOrderStatusService.GetAllTransportOrderStatus(showActive: false);

            // Each flag is counted in its own pass. An order whose status has several flags set is
            // counted once under each of them.
            var defaultStatusCount = lastDayTransportOrders.Where(x => x.TransportOrderStatus.IsDefaultStatus).Count();
            var vehicleAssignedCount = lastDayTransportOrders.Where(x => x.TransportOrderStatus.IsVehicleAssigned).Count();
            var finalizedCount = lastDayTransportOrders.Where(x => x.TransportOrderStatus.IsFinalized).Count();
            var closedCount = lastDayTransportOrders.Where(x => x.TransportOrderStatus.IsClosed).Count();
            var canceledCount = lastDayTransportOrders.Where(x => x.TransportOrderStatus.IsCancelled).Count();
            var onMovingCount = lastDayTransportOrders.Where(x => x.TransportOrderStatus.IsMoving).Count();

            // The same six counts are copied onto every row, so the client can read them from any
            // row. A page with no rows delivers no counts.
            var gridModel = new Telerik.Web.Mvc.GridModel<TransportOrderModel>
            {
                Data = transportOrders.Select(x =>
                {
                    var transportOrderModel = x.ToModel<TransportOrder, TransportOrderModel>();

                    transportOrderModel.DefaultStatusCount = defaultStatusCount;
                    transportOrderModel.VehicleAssignedCount = vehicleAssignedCount;
                    transportOrderModel.FinalizedCount = finalizedCount;
                    transportOrderModel.ClosedCount = closedCount;
                    transportOrderModel.CanceledCount = canceledCount;
                    transportOrderModel.OnMovingCount = onMovingCount;

                    return transportOrderModel;
                }),

                Total = transportOrders.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// This shares the List action name with the GET action, and FormValueRequired picks it
        /// only when the form posts the go-to-order-by-number button.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("go-to-order-by-number")]
        public ActionResult GoToOrder(TransportOrderListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrdersAssigned))
                return AccessDeniedView();

            var transportOrder = _transportOrderService.GetTransportOrderByNumber(model.SearchTransportOrderNumber);
            // An unknown number and an order held by another carrier company both redirect home,
            // so the user cannot tell the two cases apart.
            if (transportOrder == null || transportOrder.CarrierCompanyId != _workContext.CurrentUser.CompanyId)
                return RedirectToRoute("HomePage");

            return RedirectToAction("Detail", new { id = transportOrder.Id });
        }

        /// <summary>
        /// Filter values come from the cookies written by TransportOrderMyList. DateTime.Parse and
        /// Convert.ToInt32 throw if a cookie holds a malformed value.
        /// </summary>
        public ActionResult MyList()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrdersOpened))
                return AccessDeniedView();

            var model = new TransportOrderListModel();

            if (Request.Cookies.AllKeys.Contains(CaldeTec.Core.Domain.Users.SystemUserAttributeNames.CompanyOpenOrderDateFrom))
                model.SearchOrderDateFrom = DateTime.Parse(Request.Cookies.Get(CaldeTec.Core.Domain.Users.SystemUserAttributeNames.CompanyOpenOrderDateFrom).Value);
            if (Request.Cookies.AllKeys.Contains(CaldeTec.Core.Domain.Users.SystemUserAttributeNames.CompanyOpenOrderDateTo))
                model.SearchOrderDateTo = DateTime.Parse(Request.Cookies.Get(CaldeTec.Core.Domain.Users.SystemUserAttributeNames.CompanyOpenOrderDateTo).Value);
            if (Request.Cookies.AllKeys.Contains(CaldeTec.Core.Domain.Users.SystemUserAttributeNames.TransportOrderListTabStatusId))
                model.SearchTransportOrderStatusId = Convert.ToInt32(Request.Cookies.Get(CaldeTec.Core.Domain.Users.SystemUserAttributeNames.TransportOrderListTabStatusId).Value);

            var transportOrderStatuses = _transportOrderStatusService.GetAllTransportOrderStatus(showActive: false).ToList();

            var waybillTypes = _waybillTypeService.GetAllWaybillTypes().ToList();

            var authorizedTransportDestinations = _workContext.CurrentUser.AuthorizedTransportDestinations.Select(x => x).ToList<CaldeTec.Core.Domain.TransportDestinations.TransportDestination>();

            // The factory runs after the cookie values are set on the model, so it sees the
            // restored filters.
            _transportOrderModelFactory.PrepareTransportOrderListModel(model, transportOrderStatuses, waybillTypes, authorizedTransportDestinations);

            // Every status starts at 0 here, and the real counts arrive later through the grid
            // action's Aggregates.
            foreach (var status in transportOrderStatuses)
                model.CountListByStatus.Add(new KeyValuePair<TransportOrderStatus, int>(status, 0));

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderMyList(Telerik.Web.Mvc.GridCommand command, TransportOrderListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrdersOpened))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageTransportOrdersOpened)));

            #region Save selected filter in the cookie
            // Calling Remove before Add replaces any cookie of the same name already queued on
            // this response. No expiry is set, so these are session cookies.
            if (model.SearchOrderDateFrom != null)
            {
                var cookie1 = new HttpCookie(CaldeTec.Core.Domain.Users.SystemUserAttributeNames.CompanyOpenOrderDateFrom);
                Response.Cookies.Remove(cookie1.Name);
                cookie1.Value = model.SearchOrderDateFrom.Value.ToString("yyyy-MM-dd");
                Response.Cookies.Add(cookie1);
            }

            if (model.SearchOrderDateTo != null)
            {
                // The end date is moved to the last second of the chosen day, so day D at 00:00
                // becomes D at 23:59:59. TransportOrderList instead adds a whole day.
                model.SearchOrderDateTo = model.SearchOrderDateTo.Value.AddDays(1).AddSeconds(-1);
                var cookie2 = new HttpCookie(CaldeTec.Core.Domain.Users.SystemUserAttributeNames.CompanyOpenOrderDateTo);
                Response.Cookies.Remove(cookie2.Name);
                cookie2.Value = model.SearchOrderDateTo.Value.ToString("yyyy-MM-dd 23:59:59");
                Response.Cookies.Add(cookie2);
            }

            if (model.SearchTransportOrderStatusId != null)
            {
                var cookie3 = new HttpCookie(CaldeTec.Core.Domain.Users.SystemUserAttributeNames.TransportOrderListTabStatusId);
                Response.Cookies.Remove(cookie3.Name);
                cookie3.Value = model.SearchTransportOrderStatusId.Value.ToString();
                Response.Cookies.Add(cookie3);
            }
            #endregion

            // With no destination selected, all of the user's authorized destinations are
            // searched. A selected id outside that set filters to an empty array rather than being
            // passed through.
            var userTransportDestinationIds = _workContext.CurrentUser.AuthorizedTransportDestinations.Select(t => t.Id).ToArray();
            var searchTransportDestinationIds = model.SearchAuthorizedTransportDestinationId == null
                ? userTransportDestinationIds
                : userTransportDestinationIds.Where(t => t == model.SearchAuthorizedTransportDestinationId.Value).ToArray();

            // Here the company id is passed in the fifth position, not the fourth slot that
            // TransportOrderList uses.
            var transportOrders = _transportOrderService.GetAllTransportOrders(
                null, null, model.SearchTransportOrderStatusId, null, _workContext.CurrentUser.CompanyId,
                authorizedLoadingDestinationIds: searchTransportDestinationIds,
                transportOrderNumber: model.SearchTransportOrderNumber,
                transportOrderDateFrom: model.SearchOrderDateFrom,
                transportOrderDateTo: model.SearchOrderDateTo,
                transportOrderVehiclePlateNumber: model.SearchVehiclePlateNumber,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize, ServiceCode: model.ServiceCode, waybillTypeId: model.SearchWaybillTypeId, transportOrderWaybillNumber: model.SearchWaybillNumber);

            // The counts use the same filters as the page query except status and paging, so each
            // tab count ignores the selected status.
            var counts = _transportOrderService.GetTransportOrderCountsByStatus(
                _workContext.CurrentUser.CompanyId,
                searchTransportDestinationIds,
                model.SearchOrderDateFrom,
                model.SearchOrderDateTo,
                model.SearchTransportOrderNumber,
                model.SearchVehiclePlateNumber,
                model.SearchWaybillNumber,
                model.SearchWaybillTypeId,
                model.ServiceCode);

            // Each key becomes a client-side name, for example a key of 3 becomes
            // "filter-status-3". Dictionary.Add throws if two items share a key.
            var kendoAggregatesList = new Dictionary<string, int>();
            foreach (var item in counts)
                kendoAggregatesList.Add($"filter-status-{item.Key}", item.Value);

            var gridModel = new Telerik.Web.Mvc.GridModel<TransportOrderModel>
            {
                Data = transportOrders.Select(x =>
                {
                    var transportOrderModel = x.ToModel<TransportOrder, TransportOrderModel>();
                    // The waybill number is taken from the first waybill that is not deleted, and
                    // stays null when there is none.
                    transportOrderModel.TransportOrderWaybillNumber = x.TransportOrderWaybills.FirstOrDefault(a => !a.IsDeleted)?.WaybillNumber;
                    return transportOrderModel;
                }),

                Total = transportOrders.TotalCount,

                Aggregates = kendoAggregatesList
            };

            return Json(gridModel);
        }
        #endregion Actions
    }
}
