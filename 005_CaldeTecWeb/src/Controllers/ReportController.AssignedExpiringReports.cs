    /*
     * Serves two report grids and the pages that host them: one lists transport orders that have a
     * vehicle assigned, the other lists expiring transport requests. Each grid action checks the
     * ManageReports permission and loads the filtered records from the report service. It then
     * turns each record into a row model that adds the first loading city and the last unloading
     * city. Finally it sorts the rows in memory by the grid's first sort descriptor and cuts out
     * the requested page. The page actions check the same permission and render a ReportListModel
     * prepared by the report model factory; the list actions read that model's search fields as
     * filters.
     */
    using CaldeTec.Core;
    using CaldeTec.Core.Domain.Directory;
    using CaldeTec.Core.Domain.Logging;
    using CaldeTec.Core.Domain.Messages;
    using CaldeTec.Core.Domain.TransportOrders;
    using CaldeTec.Core.Domain.TransportRequests;
    using CaldeTec.Core.Infrastructure;
    using CaldeTec.Services.Security;
    using CaldeTec.Services.Localization;
    using CaldeTec.Services.Logging;
    using CaldeTec.Web.Factories.Abstract;
    using CaldeTec.Web.Models.Directory;
    using CaldeTec.Web.Models.Reports;
    using System;
    using System.Linq;
    using System.Linq.Dynamic;
    using System.Web.Mvc;
    using Telerik.Web.Mvc;
    using CaldeTec.Services.Common;
    using CaldeTec.Services;
    using CaldeTec.Services.TransportOrders;
    using CaldeTec.Core.Domain.TransportVehicles;
    using CaldeTec.Services.TransportVehicles;
    using CaldeTec.Services.TransportRequests;
    using CaldeTec.Services.Companies;
    using CaldeTec.Core.Domain.Companies;
    using CaldeTec.Core.Domain.Customers;
    using CaldeTec.Services.Reports;

    namespace CaldeTec.Web.Controllers
    {
        public partial class ReportController : BaseSystemController
        {
            #region Methods

            /// <summary>
            /// Answers a grid post with JSON. A caller without permission gets the localized
            /// no-access text as plain content instead of the access-denied view.
            /// </summary>
            [HttpPost]
            [GridAction(EnableCustomBinding = true)]
            public ActionResult AssignedVehiclesReportList(GridCommand command, ReportListModel model)
            {
                if (!_permissionService.Authorize(StandardPermissionProvider.ManageReports))
                    return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageReports"));

                // All destination types are read in one call with no page limit, and the loading
                // and unloading types are then picked from that list in memory.
                var transportRequestDestinationTypeList = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, null, null, true, pageSize: Int32.MaxValue).ToList();

                // Only the first type flagged for loading and the first flagged for unloading are
                // used. Destinations of any other type are ignored when the rows are built.
                var _loadingType = transportRequestDestinationTypeList.FirstOrDefault(x => x.IsLoadingDestination);
                var _unloadingType = transportRequestDestinationTypeList.FirstOrDefault(x => x.IsUnloadingDestination);

                // All matching orders are loaded (the service's default single page), so the sort
                // below covers every result before the grid's page is cut.
                var _transportOrders = _reportService.GetAllVehicleAssignedTransportOrders(model.SearchCompanyCategoryId, model.SearchCompanyId, model.SearchDateFrom, model.SearchDateTo, null);
                // The projection is deferred and runs each time data is enumerated; the paging
                // below lists it once, after the sort.
                var data = _transportOrders.Select(x =>
                {
                    var item = new AssignedVehiclesReportModel()
                    {
                        CompanyId = x.ContractorCompanyId,
                        CompanyName = x.ContractorCompany.CompanyName,
                        TransportOrderId = x.Id,
                        TransportOrderNumber = x.TransportOrderNumber,
                        CarrierCompanyName = x.CarrierCompany.CompanyName
                    };

                    // Takes the non-deleted loading destination with the lowest route sequence:
                    // for sequences 3, 1 and 2, the city of sequence 1 is shown. If there is no
                    // such destination, the field stays unset.
                    var firstLoading = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationTypeId == _loadingType.Id).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault();
                    if (firstLoading != null)
                        item.FirstLoadingDestination = firstLoading.TransportDestination.City.CityName;

                    // Mirrors the loading lookup: the highest non-deleted unloading sequence gives
                    // the last unloading city.
                    var lastUnloading = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationTypeId == _unloadingType.Id).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault();
                    if (lastUnloading != null)
                        item.LastUnloadingDestination = lastUnloading.TransportDestination.City.CityName;

                    // Only the first non-deleted vehicle link counts. An order without one keeps
                    // an empty plate number and duration.
                    var transportOrderVehicle = x.TransportOrderVehicles.FirstOrDefault(y => !y.IsDeleted);
                    if (transportOrderVehicle != null)
                    {
                        item.VehiclePlateNumber = transportOrderVehicle.TransportVehicle.VehiclePlateNumber;
                        // Fractional hours from the order date to the vehicle assignment. An order
                        // dated 08:00 and assigned at 14:30 the same day gives 6.5, and an
                        // assignment before the order date gives a negative value.
                        item.AssignDuration = (decimal)(transportOrderVehicle.VehicleAssignedDate - x.TransportOrderDate).TotalHours;
                    }

                    return item;
                });

                // Sorting runs in memory over all matching rows, before the page is taken.
                if (command.SortDescriptors.Count > 0)
                {
                    // Only the first sort descriptor applies and any others are ignored. The
                    // member name goes in as a Dynamic LINQ string, so it must match a property of
                    // the row model.
                    var _orderField = command.SortDescriptors.FirstOrDefault().Member;
                    switch (command.SortDescriptors.FirstOrDefault().SortDirection)
                    {
                        case System.ComponentModel.ListSortDirection.Ascending:
                            data = data.AsQueryable().OrderBy(_orderField);
                            break;

                        case System.ComponentModel.ListSortDirection.Descending:
                            // Dynamic LINQ reads a trailing DESC in the ordering string as a
                            // descending sort.
                            data = data.AsQueryable().OrderBy($"{_orderField} DESC");
                            break;
                    }
                }

                // The grid's Page starts at 1 and the page index starts at 0, hence the minus one.
                var gridModel = new GridModel<AssignedVehiclesReportModel>
                {
                    Data = new PagedList<AssignedVehiclesReportModel>(data.ToList(), command.Page - 1, command.PageSize),
                    Total = _transportOrders.TotalCount
                };

                // Total is the service result's TotalCount rather than the number of rows on the
                // page, so the grid's pager counts every matching order.
                return Json(gridModel);
            }

            /// <summary>
            /// Renders the expiring requests page once the permission check passes. The report
            /// factory fills the search model before the view gets it.
            /// </summary>
            public ActionResult ExpiringRequestsReport()
            {
                if (!_permissionService.Authorize(StandardPermissionProvider.ManageReports))
                    return AccessDeniedView();

                var model = new ReportListModel();

                _reportModelFactory.PrepareReportListModel(model);

                return View(model);
            }

            [HttpPost]
            [GridAction(EnableCustomBinding = true)]
            public ActionResult ExpiringRequestsReportList(GridCommand command, ReportListModel model)
            {
                if (!_permissionService.Authorize(StandardPermissionProvider.ManageReports))
                    return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageReports"));

                // Each type is the first one the service returns for a different filter: the two
                // calls differ only in which of the second and third arguments is true.
                var _loadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, true, null, true, pageSize: Int32.MaxValue).FirstOrDefault();
                var _unloadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, null, true, true, pageSize: Int32.MaxValue).FirstOrDefault();

                // All matching requests are loaded, so the sort below covers every result before
                // the grid's page is cut.
                var _transportRequests = _reportService.GetAllExpiringTransportRequests(model.SearchCompanyCategoryId, model.SearchCompanyId, model.SearchDateFrom, model.SearchDateTo);
                var data = _transportRequests.Select(x =>
                {
                    // BiddingCount counts every bidding whose status is not flagged as cancelled.
                    var item = new ExpiringRequestsReportModel()
                    {
                        CompanyId = x.CompanyId,
                        CompanyName = x.Company.CompanyName,
                        TransportRequestId = x.Id,
                        TransportRequestNumber = x.TransportRequestNumber,
                        TransportRequestDate = x.TransportRequestCreateDate,
                        TransportRequestExpireDate = x.TransportRequestExpireDate,
                        BiddingCount = x.TransportRequestBiddings.Where(y => !y.TransportRequestBiddingStatus.IsBiddingCancelled).Count()
                    };

                    var firstLoading = x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationTypeId == _loadingType.Id).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault();
                    if (firstLoading != null)
                        item.FirstLoadingDestination = firstLoading.TransportDestination.City.CityName;

                    var lastUnloading = x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationTypeId == _unloadingType.Id).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault();
                    if (lastUnloading != null)
                        item.LastUnloadingDestination = lastUnloading.TransportDestination.City.CityName;

                    // IsRemaining is true only when an expiry date exists and lies after the
                    // current time. A request without an expiry date is reported as not remaining.
                    item.IsRemaining = x.TransportRequestExpireDate.HasValue && x.TransportRequestExpireDate.Value > DateTime.Now;
                    if (x.TransportRequestExpireDate.HasValue)
                    {
                        // Duration is the absolute number of hours between expiry and now, so it
                        // is positive both before and after expiry, and IsRemaining tells which
                        // case applies. An expiry 30 hours ago gives 30 with IsRemaining false.
                        // The clock is read again here, when the rows are listed.
                        item.Duration = Math.Abs((decimal)(x.TransportRequestExpireDate.Value - DateTime.Now).TotalHours);
                        // Formats with digit grouping and at most one decimal: 1234.56 becomes
                        // 1,234.6 under a culture that groups with commas.
                        item.DurationFormatted = item.Duration.ToString("#,0.#");
                    }

                    return item;
                });

                // Same single-descriptor Dynamic LINQ sort as in the assigned vehicles grid,
                // applied to all matching rows before paging.
                if (command.SortDescriptors.Count > 0)
                {
                    var _orderField = command.SortDescriptors.FirstOrDefault().Member;
                    switch (command.SortDescriptors.FirstOrDefault().SortDirection)
                    {
                        case System.ComponentModel.ListSortDirection.Ascending:
                            data = data.AsQueryable().OrderBy(_orderField);
                            break;

                        case System.ComponentModel.ListSortDirection.Descending:
                            data = data.AsQueryable().OrderBy($"{_orderField} DESC");
                            break;
                    }
                }

                // The page index is again the grid's page minus one, and Total is the service's
                // count of all matching expiring requests.
                var gridModel = new GridModel<ExpiringRequestsReportModel>
                {
                    Data = new PagedList<ExpiringRequestsReportModel>(data.ToList(), command.Page - 1, command.PageSize),
                    Total = _transportRequests.TotalCount
                };

                return Json(gridModel);
            }

            /// <summary>
            /// Renders the unassigned vehicles page after the same permission check, with a search
            /// model prepared by the report factory.
            /// </summary>
            public ActionResult UnassignedVehiclesReport()
            {
                if (!_permissionService.Authorize(StandardPermissionProvider.ManageReports))
                    return AccessDeniedView();

                var model = new ReportListModel();

                _reportModelFactory.PrepareReportListModel(model);

                return View(model);
            }

            #endregion Methods
        }
    }
