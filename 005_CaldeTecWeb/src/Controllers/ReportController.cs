/*
 * Serves the report pages and the data behind their grids. Each action first checks the
 * ManageReports permission. OrdersReportList builds one row per approved company on the requested
 * grid page, with four counts over requests and orders in the search date range, sorts the rows,
 * and returns them as JSON with the total company count and column sums. OrdersReportDetail
 * resolves a company and a column number into a labelled detail model. OrdersReport and
 * AssignedVehiclesReport only prepare a ReportListModel through the report model factory and
 * render it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Common;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Directory;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Reports;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Reports;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
        #region Fields

        /// <summary>
        /// Services supplied through the constructor; the actions below reach permissions,
        /// companies, transport requests and orders, report queries and localized text through
        /// them.
        /// </summary>
        private readonly IPermissionService _permissionService;
        private readonly IReportModelFactory _reportModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ICompanyService _companyService;
        private readonly ITransportOrderService _transportOrderService;
        private readonly IReportService _reportService;
        private readonly ITransportRequestDestinationService _transportRequestDestinationService;
        private readonly IWorkContext _workContext;
        private readonly ITransportRequestService _transportRequestService;
        private readonly IPriceFormatter _priceFormatter;
        private readonly ITransportRequestBiddingService _transportRequestBiddingService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ICountryService _countryService;
        private readonly ICityTownService _cityTownService;
        private readonly IUserService _userService;
        private readonly IUserActivityService _userActivityService;
        private readonly ITransportRequestModelFactory _transportRequestModelFactory;
        private readonly IExportManager _exportManager;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ITransportOrderStatusService _transportOrderStatusService;
        private readonly ITransportOrderVehicleService _transportOrderVehicleService;

        #endregion

        #region Ctor
        /// <summary>
        /// Assigns each injected dependency to its matching read-only field as given, with no
        /// checks of its own.
        /// </summary>
        public ReportController(IPermissionService permissionService,
            IReportModelFactory reportModelFactory,
            ILocalizationService localizationService,
            ICompanyService companyService,
            ITransportOrderService transportOrderService,
            IReportService reportService,
            ITransportRequestDestinationService transportRequestDestinationService,
            IWorkContext workContext,
            ITransportRequestService transportRequestService,
            IPriceFormatter priceFormatter,
            ITransportRequestBiddingService transportRequestBiddingService,
            ITransportVehicleService transportVehicleService,
            ITransportDestinationService transportDestinationService,
            ICountryService countryService,
            ICityTownService cityTownService,
            IUserService userService,
            IUserActivityService userActivityService,
            ITransportRequestModelFactory transportRequestModelFactory,
            IExportManager exportManager,
            IGenericAttributeService genericAttributeService,
            ITransportOrderStatusService transportOrderStatusService,
            ITransportOrderVehicleService transportOrderVehicleService)
        {
            _permissionService = permissionService;
            _reportModelFactory = reportModelFactory;
            _localizationService = localizationService;
            _companyService = companyService;
            _transportOrderService = transportOrderService;
            _reportService = reportService;
            _transportRequestDestinationService = transportRequestDestinationService;
            _workContext = workContext;
            _transportRequestService = transportRequestService;
            _priceFormatter = priceFormatter;
            _transportRequestBiddingService = transportRequestBiddingService;
            _transportVehicleService = transportVehicleService;
            _transportDestinationService = transportDestinationService;
            _countryService = countryService;
            _cityTownService = cityTownService;
            _userService = userService;
            _userActivityService = userActivityService;
            _transportRequestModelFactory = transportRequestModelFactory;
            _exportManager = exportManager;
            _genericAttributeService = genericAttributeService;
            _transportOrderStatusService = transportOrderStatusService;
            _transportOrderVehicleService = transportOrderVehicleService;
        }
        #endregion

        #region Orders Report

        /// <summary>
        /// Renders the orders report page from a ReportListModel that the report model factory
        /// fills; callers without ManageReports get the access-denied view.
        /// </summary>
        public ActionResult OrdersReport()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageReports))
            {
                return AccessDeniedView();
            }

            var model = new ReportListModel();
            _reportModelFactory.PrepareReportListModel(model);

            return View(model);
        }

        /// <summary>
        /// With custom binding the Telerik grid passes paging and sorting in the GridCommand, and
        /// this action applies them itself instead of letting the grid do it over the full data.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult OrdersReportList(GridCommand command, ReportListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageReports))
            {
                // A denied grid request gets a plain-text localized message with the permission
                // name filled in, not a grid JSON payload.
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageReports"));
            }

            // Paging happens here, on the approved companies, so each grid page holds at most
            // PageSize company rows; the grid's page number is 1-based and the service index
            // 0-based, e.g. page 2 of size 10 becomes pageIndex 1.
            var companies = _companyService.GetAllCompanies(companyId: model.SearchCompanyId,
                                                            companyCategoryId: model.SearchCompanyCategoryId,
                                                            companyStatus: CompanyStatus.Approved,
                                                            pageIndex: command.Page - 1,
                                                            pageSize: command.PageSize);

            // Each company on the page becomes one OrdersReportModel, and each count below issues
            // its own request or order queries filtered by that company and the search dates.
            var companyTransportOrders = companies.Select(x =>
                                        {
                                            //company
                                            var entry = new OrdersReportModel()
                                                        {
                                                            CompanyId = x.Id,
                                                            CompanyName = x.CompanyName
                                                        };

                                            //load company transport requests
                                            var transportRequests = _transportRequestService.GetAllTransportRequests(ownerCompanyId: x.Id,
                                                                                                                     transportRequestType: TransportRequestType.SpecificRequest, transportRequestCreatedDateFrom: model.SearchDateFrom, transportRequestCreatedDateTo: model.SearchDateTo).ToList();
                                            //load company transport orders which don't have the transport request
                                            var transportOrders = _transportOrderService
                                                .GetAllTransportOrders(companyId: x.Id, transportOrderDateFrom: model.SearchDateFrom, transportOrderDateTo: model.SearchDateTo)
                                                .Where(y => string.IsNullOrWhiteSpace(y.TransportRequest.TransportRequestNumber));

                                            //set transport orders
                                            entry.TransportOrdersCount = transportRequests.Count() + transportOrders.Count();

                                            //load company transport orders assigned
                                            var transportOrdersVehicleAssigned = _reportService.GetAllVehicleAssignedTransportOrders(contractorCompanyId: x.Id, transportOrderDateFrom: model.SearchDateFrom, transportOrderDateTo: model.SearchDateTo).ToList();
                                            // Assigned count comes from the report service's
                                            // vehicle-assigned orders, filtered by the company as
                                            // contractor rather than as owner.
                                            entry.TransportOrdersAssignedCount = transportOrdersVehicleAssigned.Count;

                                            //load company transport requests unassigned
                                            var unassignedTransportRequests = _transportRequestService.GetAllTransportRequests(ownerCompanyId: x.Id,
                                                                                                                     transportRequestType: TransportRequestType.SpecificRequest, transportRequestCreatedDateFrom: model.SearchDateFrom, transportRequestCreatedDateTo: model.SearchDateTo)
                                                .Where(y => y.TransportRequestStatus.IsPublished);

                                            // Orders still in the default status are counted here
                                            // only while their planned loading time has not passed
                                            // yet; the same kind of orders whose planned loading
                                            // is already past go to the unfinished count below, so
                                            // DateTime.Now splits them between the two columns.
                                            var unassignedTransportOrders = _transportOrderService
                .GetAllTransportOrders(companyId: x.Id, transportOrderDateFrom: model.SearchDateFrom, transportOrderDateTo: model.SearchDateTo)
                                .Where(y => y.TransportOrderStatus.IsDefaultStatus && y.TransportRequest.PlannedLoadingDateTime >= DateTime.Now);

                    // Unassigned combines published specific requests with the default-status
                    // orders above, e.g. 2 published requests and 1 future default order give 3.
                    entry.TransportOrdersUnassignedCount = unassignedTransportRequests.Count() + unassignedTransportOrders.Count();

                                             //load company unfinished transport requests
                                             var unfinishedIds = _reportService.GetAllUnfinishedTransportRequests(companyId: x.Id, transportRequestDateFrom: model.SearchDateFrom, transportRequestDateTo: model.SearchDateTo).ToList();
                                             // Cancelled orders in the date range count as
                                             // unfinished.
                                             var unfinishedTransportOrders = _transportOrderService.GetAllTransportOrders(companyId: x.Id, transportOrderDateFrom: model.SearchDateFrom, transportOrderDateTo: model.SearchDateTo).Where(y => y.TransportOrderStatus.IsCancelled).ToList();
            // Default-status orders whose planned loading time is earlier than now are the
            // counterpart of the unassigned orders selected above.
            var planningToDeadlineOrders = _transportOrderService.GetAllTransportOrders(companyId: x.Id, transportOrderDateFrom: model.SearchDateFrom, transportOrderDateTo: model.SearchDateTo)
                                                                       .Where(order => order.TransportOrderStatus.IsDefaultStatus && order.TransportRequest.PlannedLoadingDateTime < DateTime.Now);
                    // Unfinished sums three sources: the report service's unfinished requests,
                    // cancelled orders and overdue default-status orders, e.g. 1 + 2 + 1 gives 4.
                    entry.UnfinishedRequestsCount = unfinishedIds.Count() + unfinishedTransportOrders.Count() + planningToDeadlineOrders.Count();

                                            return entry;
                                        });

            // Only the first sort descriptor is used, and it reorders only the rows of the current
            // page because paging was already done on the company query.
            if (command.SortDescriptors.Count > 0)
            {
                var sortingProperty = command.SortDescriptors.FirstOrDefault().Member;
                switch (command.SortDescriptors.FirstOrDefault().SortDirection)
                {
                    case ListSortDirection.Descending:
                        // Dynamic LINQ takes the sort as text built from the grid column's member
                        // name, e.g. "TransportOrdersCount DESC"; the member must name a property
                        // of OrdersReportModel.
                        companyTransportOrders = companyTransportOrders.AsQueryable().OrderBy(string.Format("{0} DESC", sortingProperty));
                        break;
                    case ListSortDirection.Ascending:
                    // Any direction other than Descending sorts ascending on the member name
                    // alone.
                    default:
                        companyTransportOrders = companyTransportOrders.AsQueryable().OrderBy(sortingProperty);
                        break;

                }
            }

            // Total is the company count across all pages so the grid can page, while each
            // aggregate sums only the rows of the current page.
            var output = new GridModel<OrdersReportModel>
            {
                Data = companyTransportOrders,
                Total = companies.TotalCount,
                Aggregates = new { TransportOrdersCount = companyTransportOrders.Sum(x => x.TransportOrdersCount),
                                   TransportOrdersAssignedCount = companyTransportOrders.Sum(x => x.TransportOrdersAssignedCount),
                                   TransportOrdersUnassignedCount = companyTransportOrders.Sum(x => x.TransportOrdersUnassignedCount),
                                   UnfinishedRequestsCount = companyTransportOrders.Sum(x => x.UnfinishedRequestsCount)
                }
            };

            // The grid model goes back as JSON for the Telerik grid to bind.
            return Json(output);
        }

        /// <summary>
        /// Prepares the drill-down page for one company and one report column; from and to are
        /// passed through unchanged as the search range.
        /// </summary>
        public ActionResult OrdersReportDetail(int companyId, int col, DateTime? from, DateTime? to)
        {

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageReports))
            {
                return AccessDeniedView();
            }

            // An unknown company id sends the user to the home page route rather than rendering an
            // empty detail.
            var company = _companyService.GetCompanyById(companyId);
            if (company == null)
            {
                return RedirectToRoute("HomePage");
            }

            var model = new OrdersReportDetailModel
                        {
                            CompanyId = companyId,
                            CompanyName = company.CompanyName,
                            ColId = col,
                            SearchDateFrom = from,
                            SearchDateTo = to
                        };

            // Column numbers 1 to 4 match the four counts of the orders grid: orders, assigned,
            // unassigned and unfinished, and each gets its localized heading.
            switch (col)
            {
                case 1:
                    model.ColName = _localizationService.GetResource("Web.Reports.Orders.TransportOrders");
                    break;
                case 2:
                    model.ColName = _localizationService.GetResource("Web.Reports.Orders.TransportOrdersAssigned");
                    break;
                case 3:
                    model.ColName = _localizationService.GetResource("Web.Reports.Orders.TransportOrdersUnassigned");
                    break;
                case 4:
                    model.ColName = _localizationService.GetResource("Web.Reports.Orders.UnfinishedRequestsCount");
                    break;
                // Any other column value, such as 0 or 7, is reset to column 1 and its heading, so
                // the view always receives one of the four known columns.
                default:
                    model.ColId = 1;
                    model.ColName = _localizationService.GetResource("Web.Reports.Orders.TransportOrders");
                    break;
            }

            return View(model);
        }

        #endregion

        #region Vehicles report

        /// <summary>
        /// Renders the assigned vehicles report page the same way as OrdersReport: permission
        /// check, then a ReportListModel filled by the report model factory.
        /// </summary>
        public ActionResult AssignedVehiclesReport()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageReports))
            {
                return AccessDeniedView();
            }

            var model = new ReportListModel();
            _reportModelFactory.PrepareReportListModel(model);

            return View(model);
        }

        #endregion
    }
}
