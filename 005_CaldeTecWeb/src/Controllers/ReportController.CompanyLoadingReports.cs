/*
 * Builds company-scoped customer reports for the signed-in user's company. Two POST actions answer
 * grid requests with JSON holding one summary row. The company report totals the requests, orders
 * and biddings in a date range. The loading report starts from the company's orders in range,
 * narrows them through optional city, loading, unloading and carrier filters, then counts them and
 * sums their loaded weight. Two GET actions check a permission and render the report pages.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Services.Security;
using Telerik.Web.Mvc;
using CaldeTec.Web.Models.Reports;
using System;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Core;
using System.Linq.Dynamic;
using CaldeTec.Services.Helpers;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Services.Localization;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Catalog;
using System.Collections.Generic;
using CaldeTec.Services.TransportOrders;

namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerCompanyReportList(GridCommand command, CustomerReportListModel model)
        {
            // Grid calls are asynchronous, so a refusal comes back as a localized text whose
            // placeholder is filled with the permission name, not as an access-denied view.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCustomerReports1"));
            

            // Page index 0 with page size int.MaxValue fetches every match as one page; only the
            // TotalCount of the result is used below.
            var transportRequests = _transportRequestService.GetAllTransportRequests(
                ownerCompanyId: _workContext.CurrentUser.CompanyId,
                pageIndex: 0,
                pageSize: int.MaxValue, transportRequestCreatedDateFrom: model.SearchDateFrom, transportRequestCreatedDateTo: model.SearchDateTo);

            // Loads all orders for the current company as one page, filtered by the search date
            // range; the null positional arguments leave the other filters unset.
            var transportOrders = _transportOrderService.GetAllTransportOrders(null, null, null, null, _workContext.CurrentUser.CompanyId, null, null, null, null, null, null, null, null, model.SearchDateFrom, model.SearchDateTo, null, null, null, null, false, null, null, null, null, 0, int.MaxValue);
            // The first status returned by this flagged status query decides which biddings count
            // toward the received total.
            var transportRequestBiddingStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(null, null, null, true, null, null, null, true, 0, int.MaxValue).FirstOrDefault();
            // Biddings placed by the current company in the date range with that status; their
            // amounts are summed into TotalPriceReceived.
            var transportRequestBiddings = _transportRequestBiddingService.GetAllTransportRequestBiddings(
                biddingCompanyId: _workContext.CurrentUser.CompanyId,
                transportRequestBiddingStatusId: transportRequestBiddingStatus.Id, biddingDateFrom: model.SearchDateFrom, biddingDateTo: model.SearchDateTo
                );

            //reportii
            var customerReports = new List<CustomerCompanyReportModel>();
            // The report is a single summary row. Date bounds are kept raw and also in the
            // sortable "s" pattern, with an empty string when a bound is missing. Orders without a
            // bidding add zero to TotalPricePaid, and the ?? falls back to zero if a sum returns
            // null.
            var customerReport = new CustomerCompanyReportModel
            {
                DateFrom = model.SearchDateFrom,
                DateFromFormatted = model.SearchDateFrom == null ? "" : model.SearchDateFrom.Value.ToString("s"),
                DateTo = model.SearchDateTo,
                DateToFormatted = model.SearchDateTo == null ? "" : model.SearchDateTo.Value.ToString("s"),
                TransportOrdersCount = transportOrders.Count(),
                TransportRequestsCount = transportRequests.TotalCount,
                TotalPricePaid = transportOrders.Sum(x => x.TransportRequestBidding != null ? x.TransportRequestBidding.TotalBiddingAmount : decimal.Zero) ?? decimal.Zero,
                TotalPriceReceived = transportRequestBiddings.Sum(x => x.TotalBiddingAmount) ?? decimal.Zero
            };
            // The formatted strings are built only after the raw totals are set, because they read
            // from them.
            customerReport.FormattedTotalPricePaid = _priceFormatter.FormatPrice(customerReport.TotalPricePaid);
            customerReport.FormattedTotalPriceReceived = _priceFormatter.FormatPrice(customerReport.TotalPriceReceived);
            customerReports.Add(customerReport);

            // Total is the row count, which is 1 here, so the grid shows the one summary row
            // whatever paging the command asks for.
            var gridModel = new GridModel<CustomerCompanyReportModel>
            {
                Data = customerReports,
                Total = customerReports.Count
            };
            return Json(gridModel);
        }

        /// <summary>
        /// The report model factory fills the list model before the view renders it.
        /// </summary>
        public ActionResult CR_LoadingReport()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1))
                return AccessDeniedView();

            var model = new CustomerLoadingReportListModel();
            _reportModelFactory.PrepareCustomerLoadingReportListModel(model);

            return View("CR_LoadingReport", model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult LoadingReportList(GridCommand command, CustomerLoadingReportListModel model)
        {
            // Uses the same text refusal as the other grid action, since this also answers a grid
            // call.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCustomerReports1"));

            var customerReports = new List<CustomerLoadingReportModel>();
            // When IsSearching is false, no row is built and the grid receives empty data with
            // Total 0.
            if (model.IsSearching)
            {
                //raport
                var customerReport = new CustomerLoadingReportModel()
                {
                    DateFrom = model.SearchDateFrom,
                    DateFromFormatted = model.SearchDateFrom == null ? "" : model.SearchDateFrom.Value.ToString("s"),
                    DateTo = model.SearchDateTo,
                    DateToFormatted = model.SearchDateTo == null ? "" : model.SearchDateTo.Value.ToString("s"),
                };

                // Null means no filter has run yet, so the first active filter block loads the
                // orders and later blocks narrow that result.
                IEnumerable<TransportOrder> transportOrders = null;
                // Keeps orders whose first non-deleted loading stop, ordered by
                // TransportationRouteSequence, lies in the chosen city. An order with no such stop
                // gives null on the left side of the comparison, so it matches only a null search
                // value.
                if (model.IsSearchingByCity)
                {
                    customerReport.CountryId = model.SearchCountryId;
                    customerReport.CityId = model.SearchCityId;
                    transportOrders = _transportOrderService.GetAllTransportOrders(
                                                                companyId: _workContext.CurrentUser.CompanyId,
                                                                transportOrderDateFrom: model.SearchDateFrom,
                                                                transportOrderDateTo: model.SearchDateTo,
                                                                pageIndex: 0,
                                                                pageSize: int.MaxValue
                                                                ).Where(x => x.TransportRequest.TransportRequestDestinations.OrderBy(y => y.TransportationRouteSequence).Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).FirstOrDefault()?.TransportDestination.CityId == model.SearchCityId);
                }

                // Uses the same first-loading-stop rule as the city filter, but compares the
                // stop's destination id instead of its city.
                if (model.IsSearchingByLoading)
                {
                    customerReport.LoadingDestinationId = model.SearchLoadingDestinationId;
                    transportOrders = (transportOrders ?? _transportOrderService.GetAllTransportOrders(
                                                                companyId: _workContext.CurrentUser.CompanyId,
                                                                transportOrderDateFrom: model.SearchDateFrom,
                                                                transportOrderDateTo: model.SearchDateTo,
                                                                pageIndex: 0,
                                                                pageSize: int.MaxValue
                                                                )).Where(x => x.TransportRequest.TransportRequestDestinations.OrderBy(y => y.TransportationRouteSequence).Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).FirstOrDefault()?.TransportDestinationId == model.SearchLoadingDestinationId);
                }

                // Unlike the loading filter, route order does not matter here: any non-deleted
                // unloading stop can match. For example, with one loading stop A and unloading
                // stops B and C, searching for C keeps the order.
                if (model.IsSearchingByUnloading)
                {
                    customerReport.UnloadingDestinationId = model.SearchUnloadingDestinationId;
                    transportOrders = (transportOrders ?? _transportOrderService.GetAllTransportOrders(
                                                                companyId: _workContext.CurrentUser.CompanyId,
                                                                transportOrderDateFrom: model.SearchDateFrom,
                                                                transportOrderDateTo: model.SearchDateTo,
                                                                pageIndex: 0,
                                                                pageSize: int.MaxValue
                                                                )).Where(x => x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).FirstOrDefault() != null && x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).Any(y => y.TransportDestinationId == model.SearchUnloadingDestinationId));
                }


                // Each filter block narrows the orders the blocks before it kept, or loads them
                // when it is the first, so the city, place and company filters all apply together.
                if (model.SearchCompanyId.HasValue && model.SearchCompanyId != 0)
                {
                    // Keeps only orders carried by the chosen company. A company id of 0 is
                    // treated the same as no company filter.
                    customerReport.CompanyId = model.SearchCompanyId;
                    transportOrders = (transportOrders ?? _transportOrderService.GetAllTransportOrders(
                                                                companyId: _workContext.CurrentUser.CompanyId,
                                                                transportOrderDateFrom: model.SearchDateFrom,
                                                                transportOrderDateTo: model.SearchDateTo,
                                                                pageIndex: 0,
                                                                pageSize: int.MaxValue
                                                                )).Where(x => x.CarrierCompanyId == model.SearchCompanyId);
                }

                // transportOrders is a deferred Where chain, so this Count and the Sum below each
                // run the filters again over the loaded orders.
                customerReport.TransportOrdersCount = transportOrders.Count();

                // Per order, sums OrderWeight over non-deleted materials on non-deleted loading
                // stops, and then sums across orders. For example, one stop with materials 10 and
                // 5 plus a deleted 3, and a second stop with 7, gives 22.
                customerReport.TotalTonnage = transportOrders.Sum(order => order.TransportRequest.TransportRequestDestinations
                                                .Where(destination => !destination.IsDeleted && destination.TransportRequestDestinationType.IsLoadingDestination)
                                                .Select(loadingStop => loadingStop.TransportRequestDestinationMaterials.Where(material => !material.IsDeleted)).Sum(stopMaterials => stopMaterials.Sum(material => material.OrderWeight)));

                // Quantity figures go through the price formatter with a second argument of false,
                // unlike the price fields below.
                customerReport.FormattedTotalTonnage = _priceFormatter.FormatPrice(customerReport.TotalTonnage, false);
                customerReport.FormattedTotalBillingTonnage = _priceFormatter.FormatPrice(customerReport.TotalBillingTonnage, false);
                customerReport.FormattedTotalKmDifference = _priceFormatter.FormatPrice(customerReport.TotalKmDifference, false);

                // Price fields use the formatter's default overload, the same call used for the
                // company report's money totals.
                customerReport.FormattedTotalBillingTonagePrice = _priceFormatter.FormatPrice(customerReport.TotalBillingTonagePrice);
                customerReport.FormattedTotalKmDifferencePrice = _priceFormatter.FormatPrice(customerReport.TotalKmDifferencePrice);
                customerReport.FormattedTotalPrice = _priceFormatter.FormatPrice(customerReport.TotalPrice);

                customerReports.Add(customerReport);
            }

            // The data holds zero or one row, depending on IsSearching.
            var gridModel = new GridModel<CustomerLoadingReportModel>
            {
                Data = customerReports,
                Total = customerReports.Count
            };
            return Json(gridModel);
        }
        /// <summary>
        /// Requires ManageCustomerReports2, unlike the other actions here, and renders a new
        /// CustomerReportListModel without preparing it through the factory.
        /// </summary>
        public ActionResult CR_VehicleReport()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
                return AccessDeniedView();

            var model = new CustomerReportListModel();

            return View("CR_VehicleReport", model);
        }
    }
}
