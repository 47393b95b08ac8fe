/*
 * Serves the report detail pages and the Telerik grids inside them: per-vehicle order totals, a
 * customer's transport orders, and the transport orders between one loading and one unloading
 * destination, in a plain and an average variant. Each view action checks permissions, resolves
 * the company or destinations it is given and renders a model carrying those ids and the date
 * range. The matching POST grid action takes the same ids and dates as parameters, queries
 * transport orders and returns one page wrapped in a GridModel as JSON. The grids use custom
 * binding, so paging and sorting from GridCommand happen here, with the 1-based grid page turned
 * into a 0-based page index.
 */
using System;
using System.Linq;
using System.Linq.Dynamic;
using System.Web.Mvc;
using Telerik.Web.Mvc;

using CaldeTec.Services;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Web.Models.Reports;
using CaldeTec.Services.TransportOrders.Abstract;
using System.Collections.Generic;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.Companies;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Services.Catalog;
using CaldeTec.Core;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.Users;

namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
        #region Vehicle Report

        /// <summary>
        /// Builds one grid row per vehicle of the current user's company: the number of distinct
        /// transport orders whose planned loading date is in the search range, and the sum of their
        /// bidding amounts. All rows are built first, then sorted and paged in memory.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult VehicleReportList(GridCommand command, CustomerReportListModel model)
        {
            // Only ManageCustomerReports2 is checked here; on failure the grid gets the localized
            // no-access text as content instead of a GridModel.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCustomerReports2, ManageCustomerReports3"));

            var vehicles = _transportVehicleService.GetAllTransportVehicles(companyId: _workContext.CurrentUser.CompanyId);
            var items = new List<CustomerVehicleReportModel>();
            for (int i = 0; i < vehicles.TotalCount; i++)
            {
                var vehicle = vehicles[i];

                // The "s" format gives the sortable yyyy-MM-ddTHH:mm:ss pattern; an absent search
                // date becomes an empty string.
                var item = new CustomerVehicleReportModel()
                {
                    DateFrom = model.SearchDateFrom,
                    DateFromFormatted = model.SearchDateFrom.HasValue ? model.SearchDateFrom.Value.ToString("s") : "",
                    DateTo = model.SearchDateTo,
                    DateToFormatted = model.SearchDateTo.HasValue ? model.SearchDateTo.Value.ToString("s") : "",
                    TransportVehicleId = vehicle.Id,
                    VehiclePlateNumber = vehicle.VehiclePlateNumber,
                    DriverFullName = vehicle.DriverUser.GetFullName(),
                };

                // Orders are reached through their vehicle assignments; Distinct makes an order
                // reached through several assignment rows count once for this vehicle.
                var transportOrders =
                    _transportOrderVehicleService.GetAllTransportOrderVehicles(transportVehicleId: vehicle.Id,
                    plannedLoadingDateFrom: model.SearchDateFrom, plannedLoadingDateTo:  model.SearchDateTo).Select(x => x.TransportOrder).Distinct();
                item.TransportOrdersCount = transportOrders.Count();
                // Orders without a bidding add 0, and Sum over nullable amounts skips nulls. For
                // example, amounts of 100, no bidding, and a null amount give 100.
                item.TotalPrice = transportOrders.Sum(x => x.TransportRequestBidding != null ? x.TransportRequestBidding.TotalBiddingAmount : 0) ?? 0;
                item.FormattedTotalPrice = _priceFormatter.FormatPrice(item.TotalPrice);

                items.Add(item);
            }

            //sorting
            if (command.SortDescriptors.FirstOrDefault() != null)
            {
                // Only the first sort descriptor is used. Its Member is a model property name,
                // which Dynamic LINQ turns into an OrderBy from the string.
                string sortExpression = command.SortDescriptors.FirstOrDefault().Member;
                switch (command.SortDescriptors.FirstOrDefault().SortDirection)
                {
                    // Any direction other than Descending falls through to an ascending sort.
                    case System.ComponentModel.ListSortDirection.Ascending:
                    default:
                        items = items.AsQueryable().OrderBy(sortExpression).ToList();
                        break;
                    case System.ComponentModel.ListSortDirection.Descending:
                        // Produces an expression such as "TotalPrice DESC".
                        items = items.AsQueryable().OrderBy(string.Format("{0} DESC", sortExpression)).ToList();
                        break;
                }
            }
            else
            {
                // With no sort requested, rows are ordered by plate number.
                items = items.OrderBy(x => x.VehiclePlateNumber).ToList();
            }

            // The grid's Page is 1-based, so page 2 with size 10 becomes index 1 and shows rows
            // 10–19. Total is the full row count, which lets the pager span every page.
            var pagedItems = new PagedList<CustomerVehicleReportModel>(items, command.Page - 1, command.PageSize);
            var gridModel = new GridModel<CustomerVehicleReportModel>
            {
                Data = pagedItems,
                Total = pagedItems.TotalCount
            };
            return new JsonResult()
            {
                Data = gridModel
            };
        }

        #endregion

        #region Customer Report Detail

        /// <summary>
        /// Either ManageCustomerReports1 or ManageCustomerReports2 is enough. An unknown company
        /// shows an error notification and falls back to the customer report list.
        /// </summary>
        public ActionResult CR_CustomerReportDetail(int customerCompanyId, DateTime? from, DateTime? to, int? carrier)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1) &&
                !_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
                return AccessDeniedView();

            var customerCompany = _companyService.GetCompanyById(customerCompanyId);
            if (customerCompany == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return CR_CustomerReport();
            }

            var model = new CustomerReportDetailModel()
            {
                CustomerCompanyId = customerCompanyId,
                CustomerCompanyName = customerCompany.CompanyName,
                DateFrom = from,
                DateTo = to,
                Carrier = carrier,
            };

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CustomerReportDetailList(GridCommand command, int customerCompanyId, DateTime? from, DateTime? to, int? carrier)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1) &&
                !_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCustomerReports1, ManageCustomerReports2"));

            // The service does the paging here. By default orders are filtered by the current
            // user's company as contractor. Only carrier == 1 replaces that filter with the
            // customer company; null or any other value keeps the default.
            var transportOrders = _transportOrderService.GetAllTransportOrders(transportOrderDateTo: to, transportOrderDateFrom: from, pageIndex: command.Page - 1, pageSize: command.PageSize, contractorCompanyId: _workContext.CurrentUser.CompanyId);
            if (carrier != null && carrier == 1)
                transportOrders = _transportOrderService.GetAllTransportOrders(transportOrderDateTo: to, transportOrderDateFrom: from, pageIndex: command.Page - 1, pageSize: command.PageSize, contractorCompanyId: customerCompanyId);

            // Only the requested page is mapped, while Total carries the full count for the pager.
            var gridModel = new GridModel<TransportOrderModel>
            {
                Data = transportOrders.Select(x => x.ToModel()),
                Total = transportOrders.TotalCount
            };
            return Json(gridModel);
        }

        #endregion

        #region Destination Report Detail

        /// <summary>
        /// Both destinations must exist. If either one is missing, the action shows an error
        /// notification and returns the destination report instead.
        /// </summary>
        public ActionResult CR_DestinationReportDetail(int loadingId, int unloadingId, DateTime? from, DateTime? to, int? carrier)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1) &&
                !_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
                return AccessDeniedView();

            var loading = _transportDestinationService.GetTransportDestinationById(loadingId);
            if (loading == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportDestinations.NotFound"));
                return CR_DestinationReport();
            }

            var unloading = _transportDestinationService.GetTransportDestinationById(unloadingId);
            if (unloading == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportDestinations.NotFound"));
                return CR_DestinationReport();
            }

            var model = new DestinationReportDetailModel()
            {
                LoadingId = loadingId,
                LoadingInfo = string.Format("{0} ({1}/{2})", loading.DestinationName, loading.City.CityName, loading.Country.CountryName),
                UnloadingId = unloadingId,
                UnloadingInfo = string.Format("{0} ({1}/{2})", unloading.DestinationName, unloading.City.CityName, unloading.Country.CountryName),
                DateFrom = from,
                DateTo = to,
                Carrier = carrier,
            };

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult DestinationReportDetailTransportOrdersList(GridCommand command, int loadingId, int unloadingId, DateTime? from, DateTime? to, int? carrier)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1) &&
                !_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCustomerReports1, ManageCustomerReports2"));

            // By default orders are limited to the current user's company. carrier == 1 passes a
            // null contractor instead, so no contractor filter is applied in that case.
            IEnumerable<TransportOrder> transportOrders = new List<TransportOrder>();
            transportOrders = _transportOrderService.GetAllTransportOrders(transportOrderDateTo: to, transportOrderDateFrom: from, contractorCompanyId: _workContext.CurrentUser.CompanyId);
            if(carrier != null && carrier == 1)
                transportOrders = _transportOrderService.GetAllTransportOrders(transportOrderDateTo: to, transportOrderDateFrom: from, contractorCompanyId: null);
            // The loading point is the first non-deleted loading destination of the order's
            // request. When there is none, ?. yields null, which never equals loadingId, so that
            // order is dropped.
            transportOrders = transportOrders.Where(x =>
                x.TransportRequest.TransportRequestDestinations.FirstOrDefault(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination)?.TransportDestinationId == loadingId);
            // The unloading point is the last non-deleted unloading destination, and it is matched
            // the same way as the loading point.
            transportOrders = transportOrders.Where(x =>
                x.TransportRequest.TransportRequestDestinations.LastOrDefault(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination)?.TransportDestinationId == unloadingId);

            // The destination filters run in memory over the full result. The orders are then
            // sorted newest first and paged.
            var pagedItems = new PagedList<TransportOrder>(transportOrders.OrderByDescending(x => x.TransportOrderDate).ToList(), command.Page - 1, command.PageSize);
            

            var gridModel = new GridModel<TransportOrderModel>
            {
                Data = pagedItems.Select(x =>
                {
                    var tom = x.ToModel();
                    // The price is the bidding's total amount; it is 0 when there is no bidding or
                    // the amount is null.
                    tom.TotalPrice = x.TransportRequestBidding != null ? (x.TransportRequestBidding.TotalBiddingAmount.HasValue ? x.TransportRequestBidding.TotalBiddingAmount.Value : 0) : 0;
                    tom.FormattedTotalPrice = _priceFormatter.FormatPrice(tom.TotalPrice);

                    return tom;
                }),
                Total = pagedItems.TotalCount
            };
            return Json(gridModel);
        }

        #endregion

        #region Destination Report Average Detail

        /// <summary>
        /// Takes no end date and no carrier. Unlike the other view actions, a permission failure
        /// here returns the no-access text as content rather than the access-denied view.
        /// </summary>
        public ActionResult CR_DestinationAverageReportDetail(int loadingId, int unloadingId, DateTime? from)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1) &&
                !_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCustomerReports1, ManageCustomerReports2"));

            var loading = _transportDestinationService.GetTransportDestinationById(loadingId);
            if (loading == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportDestinations.NotFound"));
                return CR_DestinationReport();
            }

            var unloading = _transportDestinationService.GetTransportDestinationById(unloadingId);
            if (unloading == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportDestinations.NotFound"));
                return CR_DestinationReport();
            }

            var model = new CustomerDestinationAverageReportDetailModel()
            {
                LoadingId = loadingId,
                LoadingInfo = string.Format("{0} ({1}/{2})", loading.DestinationName, loading.City.CityName, loading.Country.CountryName),
                UnloadingId = unloadingId,
                UnloadingInfo = string.Format("{0} ({1}/{2})", unloading.DestinationName, unloading.City.CityName, unloading.Country.CountryName),
                DateFrom = from,
            };

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult DestinationAverageReportDetailTransportOrdersList(GridCommand command, int loadingId, int unloadingId, DateTime? from)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1) &&
                !_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCustomerReports1, ManageCustomerReports2"));

            var transportOrders = new List<TransportOrder>();
            // Only the start date bounds the query; the end date is null. Orders are always
            // limited to the current user's company.
            transportOrders = _transportOrderService.GetAllTransportOrders(transportOrderDateTo: null, transportOrderDateFrom: from, contractorCompanyId: _workContext.CurrentUser.CompanyId).ToList();

            // Keeps only orders linked to a bidding. A linked bidding with a null amount still
            // ends up with a price of 0.
            transportOrders = transportOrders.Where(x => x.TransportRequestBiddingId.HasValue).ToList();
            transportOrders = transportOrders.Where(x =>
                x.TransportRequest.TransportRequestDestinations.FirstOrDefault(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination)?.TransportDestinationId == loadingId).ToList();
            transportOrders = transportOrders.Where(x =>
                x.TransportRequest.TransportRequestDestinations.LastOrDefault(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination)?.TransportDestinationId == unloadingId).ToList();

            // Same newest-first in-memory paging as the destination detail list.
            var pagedItems = new PagedList<TransportOrder>(transportOrders.OrderByDescending(x => x.TransportOrderDate).ToList(), command.Page - 1, command.PageSize);
            var gridModel = new GridModel<TransportOrderModel>
            {
                Data = pagedItems.Select(x =>
                {
                    var tom = x.ToModel();
                    tom.TotalPrice = x.TransportRequestBidding != null ? (x.TransportRequestBidding.TotalBiddingAmount.HasValue ? x.TransportRequestBidding.TotalBiddingAmount.Value : 0) : 0;
                    tom.FormattedTotalPrice = _priceFormatter.FormatPrice(tom.TotalPrice);

                    return tom;
                }),
                Total = pagedItems.TotalCount
            };
            return Json(gridModel);
        }

        #endregion

    }
}
