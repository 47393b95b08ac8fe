/*
 * Serves customer reports about the route between a chosen loading destination and a chosen
 * unloading destination, plus an empty company report page. Every action first checks the same
 * customer-report permission. Grid actions answer a denial with plain text, and page actions
 * answer it with the access-denied view. Both grid actions start from the current user's company's
 * transport orders and keep those whose request starts and ends at the chosen destinations. They
 * then aggregate these in memory into rows returned as JSON: summed tonnage per material group, or
 * order count, total bid and average bid per time window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Web.Models.Reports;
using CaldeTec.Web.Models.TransportRequests;
using Telerik.Web.Mvc;
using CaldeTec.Web.Factories;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Events;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;

namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
        #region public

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult DestinationReportDetailList(GridCommand command, int loadingDestinationId, int unloadingDestinationId,
            DateTime? dateFrom, DateTime? dateTo)
        {
            // A grid request expects JSON, so a denial returns localized text naming the missing
            // permission rather than a redirect to a view.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageCustomerReports1)));

            var transportOrderStatus = _transportOrderStatusService
                .GetAllTransportOrderStatus().FirstOrDefault();

            // Loading and unloading ends are taken in the collection's own order here: the first
            // non-deleted loading destination and the last non-deleted unloading destination. A
            // request with no such destination gives null, which never equals the int id, so its
            // orders drop out.
            var query = _transportOrderService
                .GetAllTransportOrders(companyId: _workContext.CurrentUser.CompanyId, transportOrderDateFrom: dateFrom, transportOrderDateTo: dateTo)
                .Where(x => x.TransportRequest.TransportRequestDestinations.FirstOrDefault(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination)?.TransportDestinationId == loadingDestinationId)
                .Where(x => x.TransportRequest.TransportRequestDestinations.LastOrDefault(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination)?.TransportDestinationId == unloadingDestinationId)
                .Select(x => x.TransportRequest)
                .Distinct();
            var transportRequestDestinationMaterials = new List<TransportRequestDestinationMaterial>();
            foreach (var transportRequest in query.Select(x => x))
            {
                // Every non-deleted loading destination of the request contributes materials, not
                // only the one matched above.
                foreach (var destination in transportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted && x.TransportRequestDestinationType.IsLoadingDestination))
                {
                    //aggtegated by materialgroup
                    var materialGroup = destination.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted);
                    // Each request is taken once, even if several orders reach it, so its
                    // tonnage is summed once below.
                    transportRequestDestinationMaterials.AddRange(materialGroup);
                }
            }

            //materialgroup
            var model = transportRequestDestinationMaterials
                .GroupBy(mt => mt.Material.MaterialGroup).Select(mtg => new
                {
                    MaterialGroupDescription = mtg.Key.MaterialGroupDescription,
                    TotalTonnage = mtg.Sum(x => x.OrderWeight),
                })
                .Select(x =>
                {
                    var destinationAverageReportDetailModel = new CustomerDestinationReportModel.CustomerDestinationReportDetailModel
                    {
                        MaterialGroupName = x.MaterialGroupDescription,
                        TotalTonnage = x.TotalTonnage,
                        FormattedTotalTonnage = _priceFormatter.FormatPrice(x.TotalTonnage, false)
                    };
                    return destinationAverageReportDetailModel;
                })
                .OrderBy(x => x.MaterialGroupName);

            // Grid pages count from 1, so command.Page - 1 gives the page index. Total is the
            // count of all groups, so the grid can show every page.
            var gridModel = new GridModel<CustomerDestinationReportModel.CustomerDestinationReportDetailModel>
            {
                Data = new PagedList<CustomerDestinationReportModel.CustomerDestinationReportDetailModel>(model.ToList(), command.Page - 1, command.PageSize),
                Total = model.Count()
            };
            return Json(gridModel);
        }

        public ActionResult CR_DestinationAverageReport()
        {
            // A full page request, so a denial shows the access-denied view instead of text.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1))
                return AccessDeniedView();

            var model = new CustomerDestinationAverageReportListModel();
            // The factory fills the list model's search options before the view renders.
            _reportModelFactory.PrepareCustomerDestinationAverageReportListModel(model);

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult DestinationAverageReportList(GridCommand command, CustomerDestinationAverageReportListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageCustomerReports1)));

            var query = new List<CustomerDestinationAverageReportModel>();
            // Without a search the grid gets no rows and a total of zero.
            if (model.IsSearching)
            {
                // Only orders with a bidding id are kept, so each remaining order has a bidding
                // whose amount can be summed below.
                var transportOrders = _transportOrderService
                    .GetAllTransportOrders(companyId: _workContext.CurrentUser.CompanyId)
                    .Where(x => x.TransportRequestBiddingId.HasValue);
                // Here the loading end is the non-deleted loading destination with the lowest
                // route sequence.
                transportOrders = transportOrders.Where(x =>
                    x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination)
                        .OrderBy(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestinationId == model.SearchLoadingDestinationId);
                // The unloading end is the non-deleted unloading destination with the highest
                // route sequence.
                transportOrders = transportOrders.Where(x =>
                    x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination)
                        .OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestinationId == model.SearchUnloadingDestinationId);

                var destinationQuery = new List<TransportOrder>();
                // Only when both dates are given is a single custom-range row returned. If one or
                // both are missing, the six preset windows below are used.
                if (model.SearchDateFrom != null && model.SearchDateTo != null)
                {
                    // The "s" format gives a sortable ISO date-time string, and "D" gives the long
                    // date pattern for the shown range.
                    var _model = new CustomerDestinationAverageReportModel
                    {
                        LoadingId = model.SearchLoadingDestinationId.Value,
                        UnloadingId = model.SearchUnloadingDestinationId.Value,
                        DateFrom = model.SearchDateFrom,
                        DateFromFormatted = model.SearchDateFrom == null ? "" : model.SearchDateFrom.Value.ToString("s"),
                        DateTo = model.SearchDateTo,
                        DateToFormatted = model.SearchDateTo == null ? "" : model.SearchDateTo.Value.ToString("s"),
                        TimeLine = string.Format("{0:D} - {1:D}", model.SearchDateFrom, model.SearchDateTo)
                    };

                    // Both bounds are inclusive. A DateTo with a zero time part still includes
                    // orders stamped exactly at that midnight.
                    destinationQuery = transportOrders.Where(x => x.TransportOrderDate >= _model.DateFrom && x.TransportOrderDate <= _model.DateTo).ToList();
                    _model.TransportOrdersCount = destinationQuery.Count();
                    // The sum of nullable bid amounts is coalesced to 0 so TotalPrice is never
                    // null.
                    _model.TotalPrice = destinationQuery.Sum(x => x.TransportRequestBidding.TotalBiddingAmount) ?? 0;
                    _model.FormattedTotalPrice = _priceFormatter.FormatPrice(_model.TotalPrice);
                    _model.Average = 0;
                    // The average stays 0 when no order matched or the total is not positive,
                    // which also keeps the division from running on a count of zero.
                    if (destinationQuery.FirstOrDefault() != null && _model.TotalPrice > 0)
                    {
                        // For example, three orders totalling 900 give an average of 300.
                        _model.Average = _model.TotalPrice / destinationQuery.Count();
                    }
                    _model.FormattedAverage = _priceFormatter.FormatPrice(_model.Average);

                    query.Add(_model);

                    var gridFirstModel = new GridModel<CustomerDestinationAverageReportModel>
                    {
                        Data = query,
                        Total = query.Count
                    };
                    // The custom range returns at once, so the preset windows are not added to it.
                    return Json(gridFirstModel);
                }


                // Six rows, one per preset window, each reaching back from today's date. Each
                // window has only a lower bound, so the windows nest. For example, an order from
                // ten days ago counts in every row except the week row.
                for (var index = 0; index < 6; index++)
                {
                    var _model = new CustomerDestinationAverageReportModel
                    {
                        LoadingId = model.SearchLoadingDestinationId.Value,
                        UnloadingId = model.SearchUnloadingDestinationId.Value,
                    };
                    switch (index)
                    {
                        case 0:
                            // The window starts at midnight seven days before today, because
                            // DateTime.Today has no time part.
                            _model.DateFrom = DateTime.Today.AddDays(-7);
                            _model.TimeLine = _localizationService.GetResource("Web.Reports.Customers.Destinations.Average.TimeLine.Week");
                            break;
                        case 1:
                            _model.DateFrom = DateTime.Today.AddDays(-15);
                            _model.TimeLine = _localizationService.GetResource("Web.Reports.Customers.Destinations.Average.TimeLine.Fifteen");
                            break;
                        case 2:
                            // Month and year windows use calendar arithmetic, so their length in
                            // days follows the current month and year.
                            _model.DateFrom = DateTime.Today.AddMonths(-1);
                            _model.TimeLine = _localizationService.GetResource("Web.Reports.Customers.Destinations.Average.TimeLine.Month");
                            break;
                        case 3:
                            _model.DateFrom = DateTime.Today.AddMonths(-3);
                            _model.TimeLine = _localizationService.GetResource("Web.Reports.Customers.Destinations.Average.TimeLine.3Months");
                            break;
                        case 4:
                            _model.DateFrom = DateTime.Today.AddMonths(-6);
                            _model.TimeLine = _localizationService.GetResource("Web.Reports.Customers.Destinations.Average.TimeLine.6Months");
                            break;
                        case 5:
                            _model.DateFrom = DateTime.Today.AddYears(-1);
                            _model.TimeLine = _localizationService.GetResource("Web.Reports.Customers.Destinations.Average.TimeLine.Year");
                            break;
                    }
                    // There is no upper bound, so orders dated after today also count in every
                    // window.
                    destinationQuery = transportOrders.Where(x => x.TransportOrderDate >= _model.DateFrom).ToList();
                    // Only the start is formatted, since these rows have no DateTo.
                    _model.DateFromFormatted = _model.DateFrom.Value.ToString("s");
                    _model.TransportOrdersCount = destinationQuery.Count();
                    _model.TotalPrice = destinationQuery.Sum(x => x.TransportRequestBidding.TotalBiddingAmount) ?? 0;
                    _model.FormattedTotalPrice = _priceFormatter.FormatPrice(_model.TotalPrice);
                    _model.Average = 0;
                    if (destinationQuery.FirstOrDefault() != null && _model.TotalPrice > 0)
                    {
                        // The same average rule as the custom range applies: the total divided by
                        // the order count, guarded against an empty list.
                        _model.Average = _model.TotalPrice / destinationQuery.Count();
                    }
                    _model.FormattedAverage = _priceFormatter.FormatPrice(_model.Average);

                    query.Add(_model);
                }
            }

            // Reached with no rows when not searching, or with the six preset rows.
            var gridModel = new GridModel<CustomerDestinationAverageReportModel>
            {
                Data = query,
                Total = query.Count
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Shows the company report page with an empty list model under the same permission.
        /// </summary>
        public ActionResult CR_CustomerCompanyReport()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1))
                return AccessDeniedView();

            var model = new CustomerReportListModel();

            return View(model);
        }

        #endregion
    }
}
