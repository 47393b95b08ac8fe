/*
 * Carrier-side report actions. The POST list actions load transport orders, and for the company
 * report also finished biddings, for the current user's company within the searched date range,
 * and return them as JSON in a Telerik grid model. The customer list groups orders by contractor
 * company and then sorts and pages them in memory. The destination and company reports each return
 * a single summary row. The GET actions render the report pages, and every action first checks the
 * ManageCustomerReports2 permission.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.Security;
using CaldeTec.Web.Models.Reports;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
        #region Methods
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerReportCarrierList(GridCommand command, CustomerReportListModel model)
        {
            // Grid requests get a localized access-denied text with the permission name formatted
            // into it, not JSON, so the grid receives plain content.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCustomerReports2)));
            }
            // Orders are filtered by the current user's company as contractor and by the search
            // dates. The same query is reused below both for grouping and for the per-company
            // sums.
            var transportOrders = _transportOrderService.GetAllTransportOrders(
                 contractorCompanyId: _workContext.CurrentUser.CompanyId,
                 transportOrderDateFrom: model.SearchDateFrom,
                 transportOrderDateTo: model.SearchDateTo);

            // Each group gives one row with the company's Id, name and number of orders.
            var grouped = transportOrders.GroupBy(to => to.ContractorCompany)
                        .Select(tog => new { tog.Key.Id, tog.Key.CompanyName, TransportOrdersCount = tog.Count() });

            // The optional company filter keeps only the group whose Id equals the selected id.
            if (model.SearchCompanyId.HasValue)
                grouped = grouped.Where(x => x.Id == model.SearchCompanyId);

            var list = grouped.Select(x =>
               {
                   // The order list is scanned again for each group to sum the bid amounts of that
                   // company's orders. An order without a bidding adds zero, so bids of 100 and
                   // 250 plus one unbid order give 350.
                   var totalPriceIn = transportOrders.Where(y => x.Id == y.ContractorCompanyId)
                    .Sum(y => y.TransportRequestBidding?.TotalBiddingAmount ?? decimal.Zero);

                   // TransportRequestCount is fixed at 0 here. The "s" format writes dates as
                   // yyyy-MM-ddTHH:mm:ss, and a missing date becomes an empty string.
                   var item = new CustomerReportModel
                   {
                       DateFrom = model.SearchDateFrom,
                       DateFromFormatted = model.SearchDateFrom.HasValue ? model.SearchDateFrom.Value.ToString("s") : "",
                       DateTo = model.SearchDateTo,
                       DateToFormatted = model.SearchDateTo.HasValue ? model.SearchDateTo.Value.ToString("s") : "",
                       CustomerCompanyId = x.Id,
                       CustomerCompanyName = x.CompanyName,
                       TransportRequestCount = 0,
                       TransportOrderCount = x.TransportOrdersCount,
                       TotalPriceIn = totalPriceIn
                   };
                   item.FormattedTotalPriceIn = _priceFormatter.FormatPrice(item.TotalPriceIn);
                   return item;
               }
            ).AsQueryable();
            // AsQueryable above lets Dynamic LINQ sort by a property name given as a string. Only
            // the first sort descriptor is used, and its Member must name a property of
            // CustomerReportModel.
            if (command.SortDescriptors.Count > 0)
            {
                switch (command.SortDescriptors.FirstOrDefault().SortDirection)
                {
                    case ListSortDirection.Ascending:
                        list = list.OrderBy(command.SortDescriptors.FirstOrDefault().Member);
                        break;
                    case ListSortDirection.Descending:
                        // Dynamic LINQ reads a descending sort from the " DESC" suffix, for
                        // example "TotalPriceIn DESC".
                        list = list.OrderBy(string.Format("{0} DESC", command.SortDescriptors.FirstOrDefault().Member));
                        break;
                }
            }
            else
            {
                // With no sort requested, rows are ordered by company name.
                list = list.OrderBy(x => x.CustomerCompanyName);
            }
            // The grid's Page starts at 1 while PagedList takes a zero-based index, so page 1 maps
            // to index 0.
            var pagedList = new PagedList<CustomerReportModel>(list.ToList(), command.Page - 1, command.PageSize);
            var gridModel = new GridModel<CustomerReportModel>
            {
                Data = pagedList,
                Total = list.Count()
            };
            return Json(gridModel);
        }
        //destination report
        public ActionResult CR_DestinationReportCarrier()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
            {
                // Page actions show the access-denied view instead of returning text.
                return AccessDeniedView();
            }
            var model = new CustomerDestinationReportListModel();
            // The factory fills the list model before the view renders it.
            _reportModelFactory.PrepareCustomerDestinationReportListModel(model);
            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult DestinationReportCarrierList(GridCommand command, CustomerDestinationReportListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCustomerReports2)));
            }
            List<CustomerDestinationReportModel> models = new List<CustomerDestinationReportModel>();
            IEnumerable<TransportOrder> list = new List<TransportOrder>();
            // Until a search is submitted, the grid gets an empty list and a Total of 0.
            if (model.IsSearching)
            {
                list = _transportOrderService.GetAllTransportOrders(contractorCompanyId: _workContext.CurrentUser.CompanyId,
                    transportOrderDateFrom: model.SearchDateFrom, transportOrderDateTo: model.SearchDateTo);

                // An order is kept only if its first non-deleted loading destination, by route
                // sequence, is the selected loading destination. When there is no such
                // destination, ?. yields null, which matches only a null search id.
                list = list.Where(x =>
                    x.TransportRequest.TransportRequestDestinations
                        .Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination)
                        .OrderBy(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestinationId ==
                    model.SearchLoadingDestinationId);
                // The unloading side uses the last non-deleted unloading destination, taken by
                // descending route sequence.
                list = list.Where(x =>
                    x.TransportRequest.TransportRequestDestinations
                        .Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination)
                        .OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestinationId ==
                    model.SearchUnloadingDestinationId);

                var tonnage = 0m;
                // Tonnage is summed per distinct transport request, so two orders that share one
                // request with 10 and 5 on its loading destinations add 15, not 30. Only
                // non-deleted loading destinations and non-deleted materials count.
                foreach (var detail in list.Select(x => x.TransportRequest).Distinct())
                    foreach (var dest in detail.TransportRequestDestinations.Where(x => !x.IsDeleted && x.TransportRequestDestinationType.IsLoadingDestination))
                    {
                        var mats = dest.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted);
                        tonnage += mats.Sum(x => x.OrderWeight);
                    }

                var summaryRow = new CustomerDestinationReportModel();
                // The order count counts orders, not distinct requests, so it can be higher than
                // the number of requests behind the tonnage.
                summaryRow.TransportOrdersCount = list.Count();
                summaryRow.TotalTonnage = tonnage;
                // When searching, both destination ids must be set, because Value throws on a null
                // nullable.
                summaryRow.LoadingId = model.SearchLoadingDestinationId.Value;
                summaryRow.UnloadingId = model.SearchUnloadingDestinationId.Value;
                summaryRow.DateFrom = model.SearchDateFrom;
                summaryRow.DateFromFormatted = model.SearchDateFrom.HasValue ? model.SearchDateFrom.Value.ToString("s") : "";
                summaryRow.DateTo = model.SearchDateTo;
                summaryRow.DateToFormatted = model.SearchDateTo.HasValue ? model.SearchDateTo.Value.ToString("s") : "";

                // The tonnage is formatted through the price formatter.
                summaryRow.FormattedTotalTonnage = _priceFormatter.FormatPrice(summaryRow.TotalTonnage, false);
                models.Add(summaryRow);
            }

            var gridModel = new GridModel<CustomerDestinationReportModel>
            {
                Data = models,
                Total = models.Count()
            };

            return Json(gridModel);
        }
        //company report
        public ActionResult CR_CustomerCompanyReportCarrier()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
            {
                return AccessDeniedView();
            }
            var model = new CustomerReportListModel();
            // The company report page starts from an empty model and does not use the factory.
            return View(model);
        }
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerCompanyReportCarrierList(GridCommand command, CustomerReportListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCustomerReports2)));
            }
            // The first status returned by the service is taken as the finished status. At least
            // one status must exist, or reading Id below throws.
            var finishedStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus().FirstOrDefault();
            // The requests come from finished biddings for this contractor. They are filtered by
            // request creation date, and a missing date bound leaves that side open.
            var transportRequestList = _transportRequestBiddingService.GetAllTransportRequestBiddings(transportRequestBiddingStatusId: finishedStatus.Id, contractorCompanyId: _workContext.CurrentUser.CompanyId
                
                )
                .Select(x => x.TransportRequest)
                .Where(x =>
                        (!model.SearchDateFrom.HasValue || x.TransportRequestCreateDate >= model.SearchDateFrom) &&
                        (!model.SearchDateTo.HasValue || x.TransportRequestCreateDate <= model.SearchDateTo));

            var transportOrders = _transportOrderService.GetAllTransportOrders(
                 contractorCompanyId: _workContext.CurrentUser.CompanyId,
                 transportOrderDateFrom: model.SearchDateFrom,
                 transportOrderDateTo: model.SearchDateTo);

            // Received prices come from the same finished biddings, filtered here by bidding date
            // instead of request date.
            var transportRequestBiddingList = _transportRequestBiddingService.GetAllTransportRequestBiddings(biddingDateFrom: model.SearchDateFrom, biddingDateTo: model.SearchDateTo, transportRequestBiddingStatusId: finishedStatus.Id, contractorCompanyId: _workContext.CurrentUser.CompanyId
                
                
                
                );

            List<CustomerCompanyReportModel> models = new List<CustomerCompanyReportModel>();

            var summaryRow = new CustomerCompanyReportModel
            {
                DateFrom = model.SearchDateFrom,
                DateFromFormatted = model.SearchDateFrom.HasValue ? model.SearchDateFrom.Value.ToString("s") : "",
                DateTo = model.SearchDateTo,
                DateToFormatted = model.SearchDateTo.HasValue ? model.SearchDateTo.Value.ToString("s") : "",
                TransportOrdersCount = transportOrders.Count(),
                TransportRequestsCount = transportRequestList.Count(),
                TotalPricePaid = transportOrders.Sum(x => x.TransportRequestBidding?.TotalBiddingAmount ?? decimal.Zero),
                TotalPriceReceived = transportRequestBiddingList.Sum(x => x.TotalBiddingAmount) ?? 0,
            };
            summaryRow.FormattedTotalPricePaid = _priceFormatter.FormatPrice(summaryRow.TotalPricePaid);
            summaryRow.FormattedTotalPriceReceived = _priceFormatter.FormatPrice(summaryRow.TotalPriceReceived);
            models.Add(summaryRow);

            // The grid always gets exactly one summary row, so Total is 1.
            var gridModel = new GridModel<CustomerCompanyReportModel>
            {
                Data = models,
                Total = models.Count
            };
            return Json(gridModel);
        }
        #endregion
    }
}
