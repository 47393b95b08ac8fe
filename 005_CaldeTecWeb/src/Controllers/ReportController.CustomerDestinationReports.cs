/*
 * Serves two carrier-side reports for the signed-in user's company. Each report has a page action
 * and a POST action that feeds a Telerik grid with JSON. The customer report groups the company's
 * transport orders by carrier company, counting orders and totalling winning bid amounts per
 * group. The destination report filters orders by their first loading stop and last unloading
 * stop, then returns one summary row with order count and tonnage. Every action first checks the
 * same customer-report permission, and date filters and stop or company choices arrive on the
 * posted list model.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Helpers;
using CaldeTec.Web.Models.Reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Linq.Dynamic;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
        //Customer Report
        public ActionResult CR_CustomerReport()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1))
                return AccessDeniedView();

            // The company drop-down is built from orders fetched with the new model's default date
            // values, grouped so each carrier company appears once.
            var model = new CustomerReportListModel();
            //companies (carriers)
            var companies = _transportOrderService
                .GetAllTransportOrders(carrierCompanyId: _workContext.CurrentUser.CompanyId,
                    transportOrderDateFrom: model.SearchDateFrom, transportOrderDateTo: model.SearchDateTo)
                .GroupBy(to => to.CarrierCompany).Select(tog => new { tog.Key.Id, tog.Key.CompanyName });
            model.AvailableCompanies = companies
                .OrderBy(x => x.CompanyName)
                .Select(x => new SelectListItem()
                {
                    Selected = model.SearchCompanyId == x.Id,
                    Text = x.CompanyName,
                    Value = x.Id.ToString()
                }).ToList();
            // The All entry goes first with an empty value, which binds back as a null
            // SearchCompanyId so the list action keeps every company. It is preselected when no
            // company is chosen.
            model.AvailableCompanies.Insert(0, new SelectListItem { Selected = !model.SearchCompanyId.HasValue, Text = _localizationService.GetResource("Web.Common.All"), Value = "" });

            return View("CR_CustomerReport", model);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerReportList(GridCommand command, CustomerReportListModel model)
        {
            // Grid requests get the localized no-access text, filled with the permission's name,
            // as plain content instead of grid data.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageCustomerReports1)));

            var _transportOrders = _transportOrderService.GetAllTransportOrders(
                carrierCompanyId: _workContext.CurrentUser.CompanyId,
            transportOrderDateFrom: model.SearchDateFrom, transportOrderDateTo: model.SearchDateTo);

            // Each group key is a carrier company and the count is its orders in the date range,
            // e.g. three orders for one carrier give TransportOrdersCount 3.
            var companies = _transportOrders.GroupBy(to => to.CarrierCompany)
                .Select(tog => new { tog.Key.Id, tog.Key.CompanyName, TransportOrdersCount = tog.Count() });

            if (model.SearchCompanyId.HasValue)
                companies = companies.Where(x => x.Id == model.SearchCompanyId);

            //totals

            var report = companies.Select(x =>
            {
                // Re-scans all fetched orders for this company and adds each winning bid amount,
                // counting an order without bidding as 0. For example, bids of 100 and 250 plus
                // one unbid order give 350. GetValueOrDefault turns the nullable sum into a plain
                // decimal.
                var totalPriceOut = _transportOrders
                    .Where(y => y.CarrierCompany.Id == x.Id)
                    .Sum(y => y.TransportRequestBidding != null ? y.TransportRequestBidding.TotalBiddingAmount : 0)
                    .GetValueOrDefault();
                return new CustomerReportModel()
                {
                    DateFrom = model.SearchDateFrom,
                    DateFromFormatted = !model.SearchDateFrom.HasValue ? "" : model.SearchDateFrom.Value.ToString("s"),
                    DateTo = model.SearchDateTo,
                    DateToFormatted = !model.SearchDateTo.HasValue ? "" : model.SearchDateTo.Value.ToString("s"),
                    CustomerCompanyId = x.Id,
                    CustomerCompanyName = x.CompanyName,
                    TransportRequestCount = 0,
                    TransportOrderCount = x.TransportOrdersCount,
                    TotalPriceOut = totalPriceOut,
                }.With(p =>
                {
                    p.FormattedTotalPriceIn = _priceFormatter.FormatPrice(p.TotalPriceIn);
                    p.FormattedTotalPriceOut = _priceFormatter.FormatPrice(p.TotalPriceOut);
                });
            });


            // Only the first sort descriptor is honoured. Its member name is passed as text to
            // Dynamic LINQ, so it must match a CustomerReportModel property, with DESC appended
            // for descending order.
            if (command.SortDescriptors.Count > 0)
            {
                var from = command.SortDescriptors.FirstOrDefault().Member;
                if (command.SortDescriptors.FirstOrDefault().SortDirection == ListSortDirection.Descending)
                    report = report.AsQueryable().OrderBy(from + " DESC");
                else
                    report = report.AsQueryable().OrderBy(from);
            }
            else
            {
                // Without a grid sort, rows are ordered by company name.
                report = report.OrderBy(x => x.CustomerCompanyName);
            }


            // report is a deferred query, so ToList and Count each run the per-company totals
            // again. The grid's page number is 1-based, and minus one gives the index passed to
            // PagedList, e.g. page 2 of size 10 holds rows 11 to 20. Total is the full row count
            // so the pager knows how many pages exist.
            var gridModel = new GridModel<CustomerReportModel>
            {
                Data = new PagedList<CustomerReportModel>(report.ToList(), command.Page - 1, command.PageSize),
                Total = report.Count()
            };

            return Json(gridModel);
        }

        //Customer DestinationReport
        public ActionResult CR_DestinationReport()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1))
                return AccessDeniedView();

            var model = new CustomerDestinationReportListModel();
            _reportModelFactory.PrepareCustomerDestinationReportListModel(model);

            return View("CR_DestinationReport", model);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult DestinationReportList(GridCommand command, CustomerDestinationReportListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageCustomerReports1)));

            // Holds at most one summary row and stays empty until the user runs a search, so the
            // grid starts blank.
            var result = new List<CustomerDestinationReportModel>();
            // Typed as IEnumerable so the later Where filters can be assigned back to it.
            var _transportOrders = new List<TransportOrder>() as IEnumerable<TransportOrder>;
            if (model.IsSearching)
            {
                _transportOrders = _transportOrderService.GetAllTransportOrders(
                    carrierCompanyId: _workContext.CurrentUser.CompanyId,
                    transportOrderDateFrom: model.SearchDateFrom, transportOrderDateTo: model.SearchDateTo);

                // An order matches only when the first active loading stop, ordered by route
                // sequence, is the chosen loading point. An order with no active loading stop
                // makes FirstOrDefault return null, so it has no loading point to compare.
                _transportOrders = _transportOrders.Where(x => x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination == true).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestinationId == model.SearchLoadingDestinationId);
                // The unloading match uses the last active unloading stop, found by ordering the
                // sequence descending. For example, with unloading stops at sequence 2 and 5, stop
                // 5 is compared.
                _transportOrders = _transportOrders.Where(x => x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination == true).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestinationId == model.SearchUnloadingDestinationId);

                var totalTonnage = 0m;
                // Tonnage counts every active loading stop of each matching order's request, once per
                // request, not only the first one. For example, two loading stops carrying 10 and 15
                // give 25.
                foreach (var transportRequest in _transportOrders.Select(x => x.TransportRequest).Distinct())
                {
                    // Deleted stops, and deleted materials on the next line, are left out of the
                    // tonnage.
                    foreach (var transportRequestDestination in transportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted && x.TransportRequestDestinationType.IsLoadingDestination == true))
                    {
                        var orderMaterials = transportRequestDestination.TransportRequestDestinationMaterials.Where(x => !x.IsDeleted);
                        totalTonnage += orderMaterials.Sum(x => x.OrderWeight);
                    }
                }

                // The single row carries the chosen stops and the dates, with the dates also as
                // sortable "s" strings that are empty when unset. LoadingId and UnloadingId read
                // .Value, so both search ids must be set or this throws. TransportOrdersCount
                // enumerates the filtered orders once more.
                result.Add(new CustomerDestinationReportModel()
                {
                    TransportOrdersCount = _transportOrders.Count(),
                    TotalTonnage = totalTonnage,
                    LoadingId = model.SearchLoadingDestinationId.Value,
                    UnloadingId = model.SearchUnloadingDestinationId.Value,
                    DateFrom = model.SearchDateFrom,
                    DateFromFormatted = !model.SearchDateFrom.HasValue ? "" : model.SearchDateFrom.Value.ToString("s"),
                    DateTo = model.SearchDateTo,
                    DateToFormatted = !model.SearchDateTo.HasValue ? "" : model.SearchDateTo.Value.ToString("s")
                }.With(p =>
                {
                    p.FormattedTotalTonnage = _priceFormatter.FormatPrice(p.TotalTonnage, false);
                }));
            }
            // Total equals the row count, 0 or 1, so no paging is applied here.
            var gridModel = new GridModel<CustomerDestinationReportModel>
            {
                Data = result,
                Total = result.Count
            };

            return Json(gridModel);
        }
    }
}
