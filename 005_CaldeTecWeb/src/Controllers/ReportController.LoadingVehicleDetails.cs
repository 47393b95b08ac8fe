/*
 * Serves the customer report detail pages: Telerik grid endpoints that page transport orders,
 * filtered by loading or unloading destination or by one vehicle, a vehicle detail page, and a
 * carrier report page with a company dropdown. Each action checks report permissions first, then
 * limits data to the current user's company from the work context. The grid actions turn the
 * filtered orders into a list, sort them newest first by order date, and page them with PagedList.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Reports;
using CaldeTec.Web.Models.TransportVehicles;
using Telerik.Web.Mvc;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
        #region Action

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult LoadingReportDetailList(GridCommand command, int? countryId, int? cityId, int? loadingId,
            int? unloadingId, DateTime? from, DateTime? to)
        {
            // Either of the two report permissions is enough. When access is denied, the grid call
            // gets plain text content instead of a view.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1) &&
                !_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
            {
                return
                    Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                        "ManageCustomerReports1, ManageCustomerReports2"));
            }

             // The service applies the company and order date filters. Each optional filter below
             // adds a further Where clause to this query.
             var queryableTransportOrders = _transportOrderService.GetAllTransportOrders(
                 companyId: _workContext.CurrentUser.CompanyId, transportOrderDateFrom: from, transportOrderDateTo: to).AsQueryable();

            // The city filter runs only when both countryId and cityId are given, and countryId
            // itself is never compared. It checks the first non-deleted loading destination by
            // route sequence. Example: sequence 1 unloading, sequence 2 loading in city 5,
            // sequence 3 loading in city 7. The first loading stop is sequence 2, so cityId 5
            // matches and 7 does not.
            if (countryId.HasValue && cityId.HasValue)
            {
                queryableTransportOrders = queryableTransportOrders.Where(x =>
                    x.TransportRequest.TransportRequestDestinations
                        .OrderBy(y => y.TransportationRouteSequence)
                        .FirstOrDefault(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination)
                        .TransportDestination.CityId == cityId);
            }

            // This uses the same first-loading-stop rule as the city filter, but it compares the
            // destination id.
            if (loadingId.HasValue)
            {
                queryableTransportOrders = queryableTransportOrders.Where(x =>
                    x.TransportRequest.TransportRequestDestinations
                        .OrderBy(y => y.TransportationRouteSequence)
                        .FirstOrDefault(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination)
                        .TransportDestinationId == loadingId);
            }

            // An unloading match may be any non-deleted unloading destination, not only the first
            // one. The first test requires that at least one such destination exists.
            if (unloadingId.HasValue)
            {
                queryableTransportOrders = queryableTransportOrders.Where(x =>
                    x.TransportRequest.TransportRequestDestinations
                        .FirstOrDefault(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination) != null
                    &&
                    x.TransportRequest.TransportRequestDestinations.Where(
                        y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination)
                        .Any(y => y.TransportDestinationId == unloadingId));
            }

            // The grid sends a 1-based page number and PagedList takes a 0-based index. Example:
            // page 3 with size 20 gives index 2, which is rows 41 to 60. TotalCount is the number
            // of rows before paging, so the grid's pager can count all pages.
            var transportOrders = new PagedList<TransportOrder>(queryableTransportOrders.OrderByDescending(x => 
                    x.TransportOrderDate).ToList(), command.Page - 1, command.PageSize);
            var gridModel = new GridModel<TransportOrderModel>
            {
                Data = transportOrders.Select(x => x.ToModel()),
                Total = transportOrders.TotalCount
            };
            return Json(gridModel);
        }

        
        /// <summary>
        /// Builds the header for one vehicle's report and passes the vehicle id and the date range
        /// into the model.
        /// </summary>
        public ActionResult CR_VehicleReportDetail(int transportVehicleId, DateTime? from, DateTime? to)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1) &&
                !_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
            {
                return AccessDeniedView();
            }

            var vehicle = _transportVehicleService.GetTransportVehicleById(transportVehicleId);
            // A vehicle that belongs to another company is handled the same way as a missing one.
            if (vehicle == null || vehicle.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportVehicles.NotFound"), true);
                // Returns the CR_VehicleReport action result directly, with the error notification
                // set, instead of redirecting.
                return CR_VehicleReport();
            }

            // TransportVehicleInfo is built as plate - driver full name (vehicle type/box type).
            var model = new CustomerVehicleReportDetailModel
            {
                TransportVehicleId = transportVehicleId,
                TransportVehicleInfo =
                    $"{vehicle.VehiclePlateNumber} - {vehicle.DriverUser.GetFullName()} ({vehicle.TransportVehicleType.VehicleTypeDescription}/{vehicle.TransportVehicleBoxType.BoxType})",
                DateFrom = from,
                DateTo = to
            };
            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult VehicleReportDetailList(GridCommand command, int transportVehicleId, DateTime? from, DateTime? to)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports1) &&
                !_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
            {
                return
                    Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                        "ManageCustomerReports1, ManageCustomerReports2"));
            }

            // This is the same ownership check as the detail page, but the result here is text for
            // the grid instead of a fallback view.
            var vehicle = _transportVehicleService.GetTransportVehicleById(transportVehicleId);
            if (vehicle == null || vehicle.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                return Content(_localizationService.GetResource("Web.TransportVehicles.NotFound"));
            }

            // Orders are found through the vehicle's order-vehicle links, filtered by planned
            // loading date rather than order date. An order linked to the vehicle several times
            // appears once because of Distinct, so Total counts it once.
            var transportOrders = new PagedList<TransportOrder>(_transportOrderVehicleService.GetAllTransportOrderVehicles(
                    transportVehicleId: transportVehicleId, plannedLoadingDateFrom: from, plannedLoadingDateTo: to).Select(x => x.TransportOrder).Distinct()
                    .OrderByDescending(x => x.TransportOrderDate).ToList(), command.Page - 1, command.PageSize);

            var gridModel = new GridModel<TransportOrderModel>
            {
                Data = transportOrders.Select(x => x.ToModel()),
                Total = transportOrders.TotalCount
            };
            return Json(gridModel);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only ManageCustomerReports2 grants access here, unlike the other actions, which accept
        /// either permission.
        /// </summary>
        public ActionResult CR_CustomerReportCarrier()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerReports2))
            {
                return AccessDeniedView();
            }

            // The search dates and SearchCompanyId come from a newly created model, so the query
            // and the selection use the model's initial values.
            var model = new CustomerReportListModel();
            var allTos = _transportOrderService.GetAllTransportOrders(
                null, null, null, _workContext.CurrentUser.CompanyId,
                transportOrderDateFrom: model.SearchDateFrom,
                transportOrderDateTo: model.SearchDateTo);

            // Grouping by ContractorCompany gives one dropdown entry for each distinct contractor
            // among the company's orders.
            var companyIds =
                allTos.GroupBy(to => to.ContractorCompany).Select(tog => new {tog.Key.Id, tog.Key.CompanyName});
            model.AvailableCompanies =
                companyIds.OrderBy(x => x.CompanyName).Select(
                    x =>
                        new SelectListItem
                        {
                            Selected = model.SearchCompanyId == x.Id,
                            Text = x.CompanyName,
                            Value = x.Id.ToString()
                        }).ToList();
            // The "All" option goes first with an empty value and is selected when SearchCompanyId
            // is null.
            model.AvailableCompanies.Insert(0, new SelectListItem
            {
                Selected = model.SearchCompanyId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            return View(model);
        }

        #endregion
    }
}
