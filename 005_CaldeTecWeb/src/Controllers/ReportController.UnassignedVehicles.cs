/*
 * Builds one grid page of JSON rows that mixes unfinished transport requests with cancelled
 * transport orders, the two together making up the report. After a permission check, both sets are
 * loaded using the model's company, category and date filters. Each is turned into the same row
 * type, which carries the first loading city, the last unloading city and the hours between now
 * and the planned loading time. The two row sets are then combined, sorted by the grid's first
 * sort descriptor through Dynamic LINQ, paged, and wrapped with the total row count.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Infrastructure;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Payments;
using CaldeTec.Services.Reports;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Users;
using CaldeTec.Services.Vehicles;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Reports;
using CaldeTec.Web.Models.TransportRequests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using System.Transactions;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
        #region Methods
        /// <summary>
        /// Handles the grid's custom-binding POST, so the controller does the sorting and paging
        /// itself rather than the grid doing it.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult UnassignedVehiclesReportList(GridCommand command, ReportListModel model)
        {
            // A user without report rights gets a plain text message naming the missing
            // permission, instead of grid JSON.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageReports))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageReports"));
            }

            var transportRequestDestinationTypes = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes().ToList();
            var loadingDestinationType = transportRequestDestinationTypes.FirstOrDefault(x => x.IsLoadingDestination);
            var unloadingDestinationType = transportRequestDestinationTypes.FirstOrDefault(x => x.IsUnloadingDestination);
            // The filtered requests are materialised with ToList, so every later projection step
            // runs in memory.
            var transportRequests = _reportService.GetAllUnfinishedTransportRequests(model.SearchCompanyCategoryId, model.SearchCompanyId, model.SearchDateFrom, model.SearchDateTo).ToList();
            
            // AsEnumerable moves the cancelled-status check into memory, and the check runs
            // against each order's loaded status. The query is deferred and only runs when the
            // combined rows are enumerated.
            IEnumerable<TransportOrder> cancelledOrders = _transportOrderService.GetAllTransportOrders(companyId: model.SearchCompanyId, transportOrderDateFrom: model.SearchDateFrom, transportOrderDateTo: model.SearchDateTo)
                .AsEnumerable()
                .Where(y => y.TransportOrderStatus.IsCancelled);

            // A null or zero category means all categories. Otherwise orders are matched on the
            // contractor company's category.
            if (model.SearchCompanyCategoryId != null && model.SearchCompanyCategoryId > 0)
            {
                cancelledOrders = cancelledOrders.Where(x => x.ContractorCompany.CompanyCategoryId == model.SearchCompanyCategoryId);
            }

            IQueryable<OrdersReportDetailModel.OrdersReportDetailItemModel> gridModelItemsToAdd = transportRequests.Select(x =>
            {
                var item = new OrdersReportDetailModel.OrdersReportDetailItemModel
                {
                    ItemId = x.Id,
                    ItemNumber = x.TransportRequestNumber,
                    ItemDate = x.TransportRequestCreateDate,
                    ItemUrl = Url.Action("Detail", "TransportRequest", new { id = x.Id }),
                    PlannedLoadingDateTime = x.PlannedLoadingDateTime,
                    CompanyName = x.Company.CompanyName
                };

                // Among the non-deleted loading stops, the one with the lowest
                // TransportationRouteSequence is used. For example, with loading stops at
                // sequences 3 and 1, stop 1 is chosen. If there is no loading stop, the city stays
                // unset.
                var firstLoadingDestination = x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault();
                if (firstLoadingDestination != null)
                {
                    item.FirstLoadingDestination = firstLoadingDestination.TransportDestination.City.CityName;
                }

                // The last unloading stop is the non-deleted unloading stop with the highest
                // sequence. If there is none, the city stays unset.
                var lastUnloadingDestination = x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault();
                if (lastUnloadingDestination != null)
                {
                    item.LastUnloadingDestination = lastUnloadingDestination.TransportDestination.City.CityName;
                }

                // This is false when no loading time is planned or the planned time has already
                // passed.
                item.IsRemaining = x.PlannedLoadingDateTime.HasValue && x.PlannedLoadingDateTime > DateTime.Now;
                item.DurationFormatted = "-";

                if (x.PlannedLoadingDateTime != null)
                {
                    // The absolute value means past and future times both give a positive number
                    // of hours, and IsRemaining tells which side of now it falls. For example, a
                    // loading planned 90 minutes ago gives -1.5, stored as 1.5 and shown as "1.5".
                    // A value of 1234.56 hours shows as "1,234.6" with group separators from the
                    // current culture.
                    item.Duration = Math.Abs(Convert.ToDecimal(((DateTime)x.PlannedLoadingDateTime - DateTime.Now).TotalHours));
                    item.DurationFormatted = item.Duration.ToString("#,0.#");
                }

                return item;
            }).AsQueryable();

            // A cancelled order has no route of its own here. It takes its stops and planned time
            // from its parent transport request, and its company name from the contractor.
            var gridModelOrdersToAdd = cancelledOrders.Select(x =>
            {
                var item = new OrdersReportDetailModel.OrdersReportDetailItemModel
                {
                    ItemId = x.Id,
                    ItemNumber = x.TransportOrderNumber,
                    ItemDate = x.TransportOrderDate,
                    ItemUrl = Url.Action("Detail", "TransportOrder", new { id = x.Id }),
                    PlannedLoadingDateTime = x.TransportRequest.PlannedLoadingDateTime,
                    CompanyName = x.ContractorCompany.CompanyName
                };
                var firstLoadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault();
                if (firstLoadingDestination != null)
                {
                    item.FirstLoadingDestination = firstLoadingDestination.TransportDestination.City.CityName;
                }

                var lastUnloadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault();
                if (lastUnloadingDestination != null)
                {
                    item.LastUnloadingDestination = lastUnloadingDestination.TransportDestination.City.CityName;
                }

                item.IsRemaining = x.TransportRequest.PlannedLoadingDateTime.HasValue && x.TransportRequest.PlannedLoadingDateTime > DateTime.Now;
                item.DurationFormatted = "-";

                if (x.TransportRequest.PlannedLoadingDateTime != null)
                {
                    item.Duration = Math.Abs(Convert.ToDecimal(((DateTime)x.TransportRequest.PlannedLoadingDateTime - DateTime.Now).TotalHours));
                    item.DurationFormatted = item.Duration.ToString("#,0.#");
                }

                return item;
            }).AsQueryable();

            // Both kinds of row are combined before sorting and paging, so the order and the page
            // boundaries span requests and cancelled orders alike.
            IEnumerable<OrdersReportDetailModel.OrdersReportDetailItemModel> gridModelItems = gridModelItemsToAdd.AsEnumerable().Union(gridModelOrdersToAdd);

            // Only the first sort descriptor is used, and its Member string is passed to Dynamic
            // LINQ as a property name. With no descriptor, rows keep their combined order.
            if (command.SortDescriptors.Count > 0)
            {
                string member = command.SortDescriptors.FirstOrDefault().Member;
                switch (command.SortDescriptors.FirstOrDefault().SortDirection)
                {
                    case System.ComponentModel.ListSortDirection.Ascending:
                        gridModelItems = gridModelItems.AsQueryable().OrderBy(member);
                        break;
                    case System.ComponentModel.ListSortDirection.Descending:
                        gridModelItems = gridModelItems.AsQueryable().OrderBy($"{member} DESC");
                        break;
                }
            }

            // Grid pages start at 1 but PagedList uses a zero-based index. For example, page 3
            // with a page size of 20 becomes index 2, which holds rows 41 to 60.
            var gridModel = new PagedList<OrdersReportDetailModel.OrdersReportDetailItemModel>(gridModelItems.AsQueryable(), command.Page - 1, command.PageSize);

            // Total is the row count before paging, which the grid needs to show how many pages
            // there are.
            var gridModelItem = new GridModel<OrdersReportDetailModel.OrdersReportDetailItemModel>
            {
                Data = gridModel,
                Total = gridModel.TotalCount
            };

            return Json(gridModelItem);
        }
        #endregion
    }
}
