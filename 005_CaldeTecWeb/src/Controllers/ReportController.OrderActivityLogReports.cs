/*
 * Report actions on the report controller: a transport order report made of a search page, grid
 * data and a detail page, and an activity log report made of a search page and grid data. Each
 * action first checks a permission through _permissionService. Page actions answer a denial with
 * AccessDeniedView, and grid actions answer it with plain text content. Grid actions take a
 * Telerik GridCommand whose Page is one-based and return a GridModel holding the current page's
 * rows and the total row count, which the grid uses for its pager. The posted search fields arrive
 * as the list model and drive the filtering.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Vehicles;
using Telerik.Web.Mvc;
using CaldeTec.Services.Users;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Reports;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.TransportRequestDestinations;




namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
        /// <summary>
        /// Search page for the order report; the report model factory prepares the new list model
        /// before it is rendered.
        /// </summary>
        public ActionResult TOR_TransportOrderReport()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderReports))
            {
                return AccessDeniedView();
            }

            var model = new TransportOrderReportListModel();
            _reportModelFactory.PrepareTransportOrderReportListModel(model);

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderReportList(GridCommand command, TransportOrderReportListModel model)
        {

            // A denied grid request gets a text body instead of JSON, built from the NoAccess
            // resource formatted with a permission name.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderReports))
            {
                return Content(_localizationService.GetResource("Web.Common.NoAccess").FormatWith("ManageCustomerReports1"));
            }

            // Holders of ManageDailyTransportOrderReports2 are limited to their own company:
            // whatever carrier company was posted is replaced by the current user's CompanyId.
            if (_permissionService.Authorize(StandardPermissionProvider.ManageDailyTransportOrderReports2))
            {
                model.SearchLogisticCompanyId = _workContext.CurrentUser.CompanyId;
            }

            // The upper date bound is moved one day forward so that orders on the chosen end day
            // are included; a To date at midnight of one day is passed as midnight of the next.
            // Without a To date the current time is the bound. The result is made an IQueryable so
            // the optional filters below can be chained onto it.
            var allOrders = _transportOrderService.GetAllTransportOrders(
               carrierCompanyId: model.SearchLogisticCompanyId, transportOrderDateFrom: model.SearchOrderDateFrom, transportOrderDateTo: model.SearchOrderDateTo.HasValue? model.SearchOrderDateTo.Value.AddDays(1) : DateTime.Now).AsQueryable();

            // Loading-destination filter: an order is kept when any destination of its transport
            // request is marked as a loading destination and points at the chosen destination id.
            if (allOrders != null && model.SearchLoadingDestinationId != null)
            {
                allOrders = allOrders.Where(x =>
                x.TransportRequest.TransportRequestDestinations.Any(y => y.TransportRequestDestinationType.IsLoadingDestination && y.TransportDestinationId == model.SearchLoadingDestinationId));
            }

            if (allOrders != null && model.SearchVehicleId != null)
            {
                // A vehicle id of zero or below counts as no vehicle filter; a positive id keeps
                // only orders that have that vehicle among their TransportOrderVehicles.
                if (model.SearchVehicleId > 0)
                    allOrders = allOrders.Where(x => x.TransportOrderVehicles.Any(y => y.TransportVehicleId == model.SearchVehicleId));
            }

            // All matching orders are sorted newest first and materialized, then PagedList cuts
            // out one page. The grid's Page is one-based, so Page 3 with PageSize 20 becomes index
            // 2 and holds rows 41 to 60 of the sorted list.
            var transportOrders = new PagedList<TransportOrder>(allOrders.OrderByDescending(x => x.TransportOrderDate).ToList(), command.Page - 1, command.PageSize);

            // Each grid row carries only the order's id, date, number and carrier company; Total
            // is the count of all matching orders, not of this page.
            var gridModel = new GridModel<TransportOrderReportModel>
            {
                Data = transportOrders.Select(transportOrder =>
                {

                    var reportModel = new TransportOrderReportModel()
                    {
                        Id = transportOrder.Id,
                        TransportOrderDate = transportOrder.TransportOrderDate,
                        TransportOrderNumber = transportOrder.TransportOrderNumber,
                        CarrierCompanyId = transportOrder.CarrierCompany.Id,
                        CarrierCompanyName = transportOrder.CarrierCompany.CompanyName,
                    };


                    return reportModel;
                }),
                Total = transportOrders.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Detail page for one order. An unknown id still renders the view, with an empty
        /// TransportOrderReportModel.
        /// </summary>
        public ActionResult TransportOrderReportDetail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderReports))
            {
                return AccessDeniedView();
            }

            var model = new TransportOrderReportModel();
            var transportOrder = _transportOrderService.GetTransportOrderById(id);

            if (transportOrder != null)
            {
                model.Id = transportOrder.Id;
                model.TransportOrderNumber = transportOrder.TransportOrderNumber;
                model.TransportOrderDate = transportOrder.TransportOrderDate;
                model.CarrierCompanyId = transportOrder.CarrierCompany.Id;
                model.CarrierCompanyName = transportOrder.CarrierCompany.CompanyName;
                model.TransportOrderStatus = transportOrder.TransportOrderStatus;
                model.CreatorUserId = transportOrder.TransportOrderCreatedByUser.Id;
                // CreatorUserInfo contains a <br/> tag separating the creator's company and full
                // name from the e-mail address.
                model.CreatorUserInfo = string.Format("{0} - {1} <br/> {2}", transportOrder.TransportOrderCreatedByUser.Company.CompanyName, transportOrder.TransportOrderCreatedByUser.GetFullName(), transportOrder.TransportOrderCreatedByUser.Email);


                // Only the order's first vehicle is described, in the form plate-vehicle
                // type-driver full name.
                if (transportOrder.TransportOrderVehicles.FirstOrDefault() != null)
                {
                    var vehicle = transportOrder.TransportOrderVehicles.FirstOrDefault().TransportVehicle;
                    if (vehicle != null)
                    {
                        model.DriverVehicleInfo = string.Format("{0}-{1}-{2}", vehicle.VehiclePlateNumber, vehicle.TransportVehicleType.VehicleTypeDescription, vehicle.DriverUser.GetFullName());
                    }
                }


                // The routes are the request's destinations that are not deleted, mapped to models
                // and ordered by Id.
                var transportRequestDestinations = transportOrder.TransportRequest.TransportRequestDestinations.Where(n => n.IsDeleted == false).Select(x =>
                  {
                      return x.ToModel();
                  });

                if (transportRequestDestinations != null)
                {
                    model.TransportOrderRoutes = transportRequestDestinations.OrderBy(x => x.Id).ToList();
                }


                // Materials come only from loading destinations that are not deleted, and deleted
                // materials on those destinations are skipped. Each material is mapped and then
                // completed by the transport request model factory.
                var transportMaterials = transportOrder.TransportRequest.TransportRequestDestinations.Where(n => n.TransportRequestDestinationType.IsLoadingDestination && n.IsDeleted == false)
                                                                                                   .SelectMany(m => m.TransportRequestDestinationMaterials).Where(y => y.IsDeleted == false);

                model.TransportMaterials = transportMaterials.Select(x =>
                {
                    var destinationMaterial = x.ToModel();
                    _transportRequestModelFactory.PrepareTransportRequestDestinationMaterialModel(destinationMaterial, x, true);
                    return destinationMaterial;

                }).ToList();

            }

            return View(model);
        }

        /// <summary>
        /// Search page for the activity log; the user filter list is built from every user, with
        /// the localized Choose entry at the top.
        /// </summary>
        public ActionResult ActivityLogReportList()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageActivityLog))
            {
                return AccessDeniedView();
            }


            var model = new ActivityLogReportListModel();

            model.AvailableUsers = _userService.GetAllUsers().Select(x =>
                 new SelectListItem
                 {
                     Selected = (model.SearchUserId == x.Id),
                     Text = x.GetFullName(),
                     Value = x.Id.ToString()
                 }
                 ).ToList();
            // The placeholder goes to index 0 with an empty Value, so choosing it posts no
            // SearchUserId and the log is not filtered by user.
            model.AvailableUsers.Insert(0, new SelectListItem { Selected = !model.SearchUserId.HasValue, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });


            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult ListActivityLogReport(GridCommand command, ActivityLogReportListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageActivityLog))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageActivityLog)));

            // Unlike the order report, paging here happens inside the activity service. It
            // receives the zero-based page index and the page size and returns one page together
            // with its TotalCount.
            var allLogs = _userActivityService.GetAllActivities(
                                                model.SearchDateFrom,
                                                model.SearchDateTo,
                                                model.SearchUserId,
                                                pageIndex: command.Page - 1,
                                                pageSize: command.PageSize);

            var gridModel = new GridModel<ActivityLogReportModel>
            {
                Data = allLogs.Select(x =>
                {
                    return new ActivityLogReportModel()
                    {
                        Id = x.Id,
                        NameSurname = x.User.GetFullName(),
                        ActivityLogTypeName = x.ActivityLogType.Name,
                        Comment = x.Comment,
                        CreatedOn = x.CreatedOn,
                        CreatedOnFormatted = x.CreatedOn.ToString("G"),
                        CreatedOnRelativeFormat = x.CreatedOn.ToString("s")
                    };
                }),
                Total = allLogs.TotalCount
            };

            // The JsonResult is built directly; the action only accepts POST, so JsonResult's
            // default refusal of GET requests never comes into play.
            return new JsonResult
            {
                Data = gridModel
            };

        }

    }
}
