/*
 * Builds the drill-down rows behind one column of a company orders report and returns them as JSON
 * for a Telerik grid that binds custom data. The action checks the report permission and that the
 * company exists. The col argument then picks which transport requests and transport orders go
 * into the list. Each source is projected into the shared item model, and the sources are joined
 * with Union. The combined list is then sorted by the grid's first sort descriptor and cut into
 * one page.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Security;
using CaldeTec.Web.Models.Reports;
using System;
using System.Linq;
using System.Linq.Dynamic;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class ReportController : BaseSystemController
    {
        #region Company

        /// <summary>
        /// Custom binding means the grid does not page or sort the data itself, so this action
        /// applies the sort and the paging below and reports the full total. Because it is POST
        /// only, Json can return the result without AllowGet.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyTransportOrdersList(GridCommand command, int companyId, int col, DateTime? from, DateTime? to)
        {
            // Without the ManageReports permission the caller gets a plain text message instead of
            // grid JSON, so the grid receives no data rows.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageReports))
            {
                // The localized resource is used as a format string, and the permission name fills
                // its first placeholder.
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageReports"));
            }

            // The company is loaded only to check that it exists. Its id is then passed to the
            // service calls below, but not to every one of them.
            if (_companyService.GetCompanyById(companyId) == null)
            {
                return RedirectToRoute("HomePage");
            }

            // Stays null only if no branch assigns it. Every col value reaches an assignment,
            // because default shares the first branch.
            IQueryable<OrdersReportDetailModel.OrdersReportDetailItemModel> detailItems = null;

            // col picks the report column: 1 or any unmatched value, 2, 3 or 4. Each branch builds
            // rows of the same item model, so sorting and paging below work the same for all of
            // them.
            switch (col)
            {
                // Because default is stacked on this label, a col of 0, 5 or any other unmatched
                // value returns this list.
                case 1: // CompanyTransportOrders
                default:
                    // The request side is filtered by load type and creation date range. The order
                    // side adds only the company's orders whose linked request has a blank number.
                    // These projections use null-conditional operators and call Url.Action, which
                    // an expression tree cannot hold, so Select runs in memory, and AsQueryable
                    // only wraps the result so the string-based OrderBy below can apply. For
                    // destinations with route sequences 1 and 2 marked loading and 3 and 4 marked
                    // unloading, the first loading city comes from 1 and the last unloading city
                    // from 4. Deleted destinations are skipped, and with no match the city name is
                    // null.
                    detailItems = _transportRequestService.GetAllTransportRequests(transportRequestType: TransportRequestType.Load, transportRequestCreatedDateTo: to, transportRequestCreatedDateFrom: from)
                        .Select(x => new OrdersReportDetailModel.OrdersReportDetailItemModel()
                        {
                            ItemId = x.Id,
                            ItemNumber = x.TransportRequestNumber,
                            ItemDate = x.TransportRequestCreateDate,
                            ItemUrl = Url.Action("Detail", "TransportRequest", new
                            {
                                id = x.Id
                            }),
                            PlannedLoadingDateTime = x.PlannedLoadingDateTime,
                            FirstLoadingDestination = x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                            LastUnloadingDestination = x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName
                        }).AsQueryable()
                        .Union(_transportOrderService.GetAllTransportOrders(companyId: companyId, transportOrderDateTo: to, transportOrderDateFrom: from).Where(x => string.IsNullOrWhiteSpace(x.TransportRequest.TransportRequestNumber))
                            .Select(x => new OrdersReportDetailModel.OrdersReportDetailItemModel()
                            {
                                ItemId = x.Id,
                                ItemNumber = x.TransportOrderNumber,
                                ItemDate = x.TransportOrderDate,
                                ItemUrl = Url.Action("Detail", "TransportOrder", new
                                {
                                    id = x.Id
                                }),
                                PlannedLoadingDateTime = x.TransportRequest.PlannedLoadingDateTime,
                                FirstLoadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                                LastUnloadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                            }).AsQueryable()
                        );
                    // Without a sort descriptor, rows stay in Union order: the request rows come
                    // first, then the order rows.
                    break;
                // Orders are filtered by carrier company rather than by the company filter the
                // other branches use, and no request rows are added.
                case 2: // VehicleAssignedTransportOrders
                    detailItems = _reportService.GetAllVehicleAssignedTransportOrders(transportOrderDateTo: to, transportOrderDateFrom: from, carrierCompanyId: companyId).Select(x =>
                    {
                        // A block lambda is used so the vehicle fields can be filled in after the
                        // item is built. This also fixes the Select to the in-memory overload.
                        var item = new OrdersReportDetailModel.OrdersReportDetailItemModel()
                        {
                            ItemId = x.Id,
                            ItemNumber = x.TransportOrderNumber,
                            ItemDate = x.TransportOrderDate,
                            ItemUrl = Url.Action("Detail", "TransportOrder", new
                            {
                                id = x.Id
                            }),
                            PlannedLoadingDateTime = x.TransportRequest.PlannedLoadingDateTime,
                            CarrierCompanyName = x.CarrierCompany.CompanyName,
                            FirstLoadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                            LastUnloadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName
                        };
                        // Only the first vehicle link that is not deleted counts, in whatever
                        // order the collection yields them.
                        var vehicle = x.TransportOrderVehicles.FirstOrDefault(y => !y.IsDeleted);
                        // With no active vehicle, VehiclePlateNumber and AssignDuration keep their
                        // default values.
                        if (vehicle != null)
                        {
                            item.VehiclePlateNumber = vehicle.TransportVehicle.VehiclePlateNumber;
                            // Hours from the order date to the vehicle assignment. An order dated
                            // 08:00 with a vehicle assigned at 14:30 the same day gives 6.5. This
                            // is negative if the assignment date is earlier than the order date.
                            item.AssignDuration = (decimal)(vehicle.VehicleAssignedDate - x.TransportOrderDate).TotalHours;
                        }
                        return item;
                    }).AsQueryable();
                    break;
                // Published load requests in the date range are joined with the company's
                // default-status orders whose planned loading is now or later.
                case 3: // COMING DUE TransportRequest and TransportOrders
                    // The request rows leave IsRemaining, Duration and DurationFormatted at their
                    // defaults, because only the order rows compute them.
                    detailItems = _transportRequestService.GetAllTransportRequests(transportRequestCreatedDateTo: to, transportRequestCreatedDateFrom: from, transportRequestType: TransportRequestType.Load).Where(y => y.TransportRequestStatus.IsPublished)
                        .Select(x => new OrdersReportDetailModel.OrdersReportDetailItemModel()
                        {
                            ItemId = x.Id,
                            ItemNumber = x.TransportRequestNumber,
                            ItemDate = x.TransportRequestCreateDate,
                            ItemUrl = Url.Action("Detail", "TransportRequest", new
                            {
                                id = x.Id
                            }),
                            PlannedLoadingDateTime = x.PlannedLoadingDateTime,
                            FirstLoadingDestination = x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                            LastUnloadingDestination = x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName
                        }).AsQueryable()
                        .Union(_transportOrderService.GetAllTransportOrders(companyId: companyId, transportOrderDateTo: to, transportOrderDateFrom: from)
                            .Where(y => y.TransportOrderStatus.IsDefaultStatus && y.TransportRequest.PlannedLoadingDateTime >= DateTime.Now)
                            .Select(x => new OrdersReportDetailModel.OrdersReportDetailItemModel
                            {
                                ItemId = x.Id,
                                ItemNumber = x.TransportOrderNumber,
                                ItemDate = x.TransportOrderDate,
                                ItemUrl = Url.Action("Detail", "TransportOrder", new
                                {
                                    id = x.Id
                                }),
                                PlannedLoadingDateTime = x.TransportRequest.PlannedLoadingDateTime,
                                FirstLoadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                                LastUnloadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                                IsRemaining = (x.TransportRequest.PlannedLoadingDateTime.HasValue && (x.TransportRequest.PlannedLoadingDateTime.Value > DateTime.Now)),
                                Duration = x.TransportRequest.PlannedLoadingDateTime.HasValue ?
                                    Math.Abs((decimal)(x.TransportRequest.PlannedLoadingDateTime.Value - DateTime.Now).TotalHours) : 0,
                                DurationFormatted = x.TransportRequest.PlannedLoadingDateTime.HasValue ?
                                    Math.Abs((decimal)(x.TransportRequest.PlannedLoadingDateTime.Value - DateTime.Now).TotalHours).ToString("#,0.#") : "-",
                            }).AsQueryable()
                    );
                    break;
                // Unfinished requests are joined with cancelled orders and with default-status
                // orders whose planned loading has already passed. In the null-lifted comparisons
                // below, orders without a planned loading time fail both the >= and the < test, so
                // branch 3 and the overdue part of this branch never include them.
                case 4: // FINISH AND NOT FINISH 
                    // For order rows, Duration is the absolute number of hours between planned
                    // loading and DateTime.Now, read again for each item. A load planned 30 hours
                    // ago gives 30, with IsRemaining false. DurationFormatted uses "#,0.#", so
                    // 1234.56 hours shows as "1,234.6", and a missing planned time shows as "-"
                    // with Duration 0.
                    detailItems = _reportService.GetAllUnfinishedTransportRequests(companyId: companyId, transportRequestDateFrom: from, transportRequestDateTo: to)
                        .Select(x => new OrdersReportDetailModel.OrdersReportDetailItemModel()
                        {
                            ItemId = x.Id,
                            ItemNumber = x.TransportRequestNumber,
                            ItemDate = x.TransportRequestCreateDate,
                            ItemUrl = Url.Action("Detail", "TransportRequest", new
                            {
                                id = x.Id
                            }),
                            PlannedLoadingDateTime = x.PlannedLoadingDateTime,
                            FirstLoadingDestination = x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                            LastUnloadingDestination = x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                        }).AsQueryable()
                        .Union(_transportOrderService.GetAllTransportOrders(companyId: companyId, transportOrderDateTo: to, transportOrderDateFrom: from)
                            .Where(y => y.TransportOrderStatus.IsCancelled)
                            .Select(x => new OrdersReportDetailModel.OrdersReportDetailItemModel
                            {
                                ItemId = x.Id,
                                ItemNumber = x.TransportOrderNumber,
                                ItemDate = x.TransportOrderDate,
                                ItemUrl = Url.Action("Detail", "TransportOrder", new
                                {
                                    id = x.Id
                                }),
                                PlannedLoadingDateTime = x.TransportRequest.PlannedLoadingDateTime,
                                FirstLoadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                                LastUnloadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                                IsRemaining = (x.TransportRequest.PlannedLoadingDateTime.HasValue && (x.TransportRequest.PlannedLoadingDateTime.Value > DateTime.Now)),
                                Duration = x.TransportRequest.PlannedLoadingDateTime.HasValue ?
                                    Math.Abs((decimal)(x.TransportRequest.PlannedLoadingDateTime.Value - DateTime.Now).TotalHours) : 0,
                                DurationFormatted = x.TransportRequest.PlannedLoadingDateTime.HasValue ?
                                    Math.Abs((decimal)(x.TransportRequest.PlannedLoadingDateTime.Value - DateTime.Now).TotalHours).ToString("#,0.#") : "-",
                            }).AsQueryable()
                            .Union(
                                _transportOrderService.GetAllTransportOrders(companyId: companyId, transportOrderDateTo: to, transportOrderDateFrom: from)
                                .Where(y => y.TransportOrderStatus.IsDefaultStatus && y.TransportRequest.PlannedLoadingDateTime < DateTime.Now)
                                .Select(x => new OrdersReportDetailModel.OrdersReportDetailItemModel
                                {
                                    ItemId = x.Id,
                                    ItemNumber = x.TransportOrderNumber,
                                    ItemDate = x.TransportOrderDate,
                                    ItemUrl = Url.Action("Detail", "TransportOrder", new
                                    {
                                        id = x.Id
                                    }),
                                    PlannedLoadingDateTime = x.TransportRequest.PlannedLoadingDateTime,
                                    FirstLoadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsLoadingDestination).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                                    LastUnloadingDestination = x.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationType.IsUnloadingDestination).OrderByDescending(y => y.TransportationRouteSequence).FirstOrDefault()?.TransportDestination.City.CityName,
                                    IsRemaining = (x.TransportRequest.PlannedLoadingDateTime.HasValue && (x.TransportRequest.PlannedLoadingDateTime.Value > DateTime.Now)),
                                    Duration = x.TransportRequest.PlannedLoadingDateTime.HasValue ?
                                        Math.Abs((decimal)(x.TransportRequest.PlannedLoadingDateTime.Value - DateTime.Now).TotalHours) : 0,
                                    DurationFormatted = x.TransportRequest.PlannedLoadingDateTime.HasValue ?
                                        Math.Abs((decimal)(x.TransportRequest.PlannedLoadingDateTime.Value - DateTime.Now).TotalHours).ToString("#,0.#") : "-",
                                }).AsQueryable()
                            )
                        );
                    break;
            }

            // Only the first sort descriptor is applied, even when the grid sends several.
            if (command.SortDescriptors.Count > 0)
            {
                // Member is inserted as text into a System.Linq.Dynamic ordering expression. It
                // must name a property of the item model for the expression to parse.
                var sortMember = command.SortDescriptors.FirstOrDefault().Member;
                switch (command.SortDescriptors.FirstOrDefault().SortDirection)
                {
                    case System.ComponentModel.ListSortDirection.Descending:
                        // A descriptor of Member "ItemDate" with Descending produces the ordering
                        // string "ItemDate DESC".
                        detailItems = detailItems.OrderBy($"{sortMember} DESC");
                        break;
                    case System.ComponentModel.ListSortDirection.Ascending:
                        // Leaving out the direction keyword makes Dynamic LINQ sort ascending.
                        detailItems = detailItems.OrderBy($"{sortMember}");
                        break;
                    default:
                        break;
                }
            }

            // The grid's page number has 1 subtracted before it goes to PagedList, so grid page 3
            // with size 20 is passed as index 2 and size 20. The whole filtered and sorted
            // sequence is handed over, and PagedList counts and slices it.
            var model = new PagedList<OrdersReportDetailModel.OrdersReportDetailItemModel>(detailItems, command.Page - 1, command.PageSize);
            // Total carries the count of all rows, not just this page, so the grid's pager can
            // show the right number of pages.
            var gridModel = new GridModel<OrdersReportDetailModel.OrdersReportDetailItemModel>
            {
                Data = model,
                Total = model.TotalCount
            };

            // The grid reads Data and Total from this JSON body.
            return Json(gridModel);
        }

        #endregion

    }
}
