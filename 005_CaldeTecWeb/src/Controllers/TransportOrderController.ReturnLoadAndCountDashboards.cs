/*
 * Builds JSON for dashboard grids, charts and counters about return-load plans, vehicle
 * assignments and transport orders, all scoped to the current user's company or authorized loading
 * destinations. The two return-load actions share one grouping step: each plan is keyed by the
 * last non-deleted unloading destination of its order's request, and its vehicles are counted per
 * destination. The grid pages those counts, while the chart merges them again by town and city.
 * The assignment chart builds labels and counts one day or one month at a time. The three order
 * counters differ only in which status they filter on.
 */
using CaldeTec.Core;
using System;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Messages;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Models.TransportOrders;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

using Telerik.Web.Mvc;
using System.Globalization;
using System.Data;

using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.TransportOrders;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        /// <summary>
        /// Grid action returning, per final unloading destination, how many return-load plans of
        /// the current company end there. Rows are sorted by country, city and town names before
        /// paging.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult ReturnLoadPlanListDashboard(GridCommand command)
        {
            // Every return-load plan of the current user's company is loaded, and paging happens
            // later on the grouped list.
            var allReturnLoadPlans = _transportVehicleReturnLoadPlanService.GetAllTransportVehicleReturnLoadPlans(companyId: _workContext.CurrentUser.CompanyId);

            // Takes the first destination type flagged as unloading, and the grouping below
            // matches destinations against its Id.
            var unloadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(isUnloadingDestination: true).FirstOrDefault();

            // The group key is one destination per plan: among the request's destinations that are
            // not deleted and are of the unloading type, the one with the highest
            // TransportationRouteSequence. For example, with unloading stops at sequences 2 and 5,
            // the stop at 5 is used.
            var returnLoadsGroupedByDestination = (from rl in allReturnLoadPlans
                                                   group rl by rl.CurrentTransportOrder.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted && x.TransportRequestDestinationTypeId == unloadingType.Id).OrderByDescending(y => y.TransportationRouteSequence).Select(x => x.TransportDestination).FirstOrDefault() into rlg
                                                   select new TransportVehicleReturnLoadPlanDashboardModel
                                                   {
                                                       // Names are read through the key's Country, City and
                                                       // Town navigation properties, so each row shows the
                                                       // place of that destination.
                                                       CountryName = rlg.Key.Country.CountryName,
                                                       CityName = rlg.Key.City.CityName,
                                                       TownName = rlg.Key.Town.TownName,
                                                       VehicleCount = rlg.Count()
                                                   }).OrderBy(x => x.CountryName).ThenBy(x => x.CityName).ThenBy(x => x.TownName).ToList();

            // Grid page numbers start at 1, so page 1 is passed as index 0 together with the
            // grid's page size.
            var plansPagenated = new PagedList<TransportVehicleReturnLoadPlanDashboardModel>(returnLoadsGroupedByDestination, command.Page - 1, command.PageSize);

            var gridModel = new GridModel<TransportVehicleReturnLoadPlanDashboardModel>
            {
                Data = plansPagenated,
                Total = plansPagenated.TotalCount
            };
            // Total carries the full number of grouped rows, so the grid can show its pager beyond
            // the current page.
            return Json(gridModel);
        }

        /// <summary>
        /// Chart data for return loads, with one bar per town/city pair and the summed vehicle
        /// count.
        /// </summary>
        [HttpPost]
        public ActionResult GetReturnLoadChartData()
        {
            var allReturnLoadPlans = _transportVehicleReturnLoadPlanService.GetAllTransportVehicleReturnLoadPlans(companyId: _workContext.CurrentUser.CompanyId);
            var unloadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(isUnloadingDestination: true).FirstOrDefault();

            // Same destination grouping as the grid, but it also keeps the country, city and town
            // Ids so the next step can merge rows by place.
            var returnLoadsGroupedByDestination = from rl in allReturnLoadPlans
                                                  group rl by rl.CurrentTransportOrder.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted && x.TransportRequestDestinationTypeId == unloadingType.Id).OrderByDescending(y => y.TransportationRouteSequence).Select(x => x.TransportDestination).FirstOrDefault() into rlg
                                                  select new
                                                  {
                                                      CountryName = rlg.Key.Country.CountryName,
                                                      CountryId = rlg.Key.CountryId,
                                                      CityName = rlg.Key.City.CityName,
                                                      CityId = rlg.Key.CityId,
                                                      TownName = rlg.Key.Town.TownName,
                                                      TownId = rlg.Key.TownId,
                                                      VehicleCount = rlg.Count()
                                                  };

            // Rows are grouped again by town, city and country Ids and names. Two distinct
            // destinations in the same town therefore become one entry whose count is the sum of
            // both, e.g. 3 + 2 gives 5.
            var groupedData = (from q in returnLoadsGroupedByDestination
                               group q by new { q.TownId, q.TownName, q.CityId, q.CityName, q.CountryId, q.CountryName } into qug
                               select new
                               {
                                   // The label has the form "Town/City", and the entries are
                                   // sorted by this label.
                                   name = string.Format("{0}/{1}", qug.Key.TownName, qug.Key.CityName),
                                   count = qug.Sum(x => x.VehicleCount)
                               }).OrderBy(x => x.name);

            var chart = from r in groupedData
                        select r;

            // categories and series1 both come from the same ordered query, so the label at each
            // index matches the count at that index.
            return Json(new
            {
                categories = groupedData.Select(x => x.name).ToArray(),
                series1 = chart
            });
        }
        /// <summary>
        /// Returns empty category and series lists together with the total count reported by the
        /// return-load plan query for the current company.
        /// </summary>
        [HttpPost]
        public ActionResult GetReturnLoadChartData_New()
        {
            List<string> categories = new List<string>();
            List<int> series1 = new List<int>();

            var allReturnLoadPlans = _transportVehicleReturnLoadPlanService.GetAllTransportVehicleReturnLoadPlans(companyId: _workContext.CurrentUser.CompanyId);

            return Json(new
            {
                categories = categories,
                series1 = series1,
                returnLoadCount = allReturnLoadPlans.TotalCount
            });
        }
        /// <summary>
        /// Counts vehicle assignments of orders whose carrier is the current company. chartType 2
        /// gives a monthly view and any other value gives the weekly view.
        /// </summary>
        [HttpPost]
        public ActionResult VehiclesAssignedDashboard(int chartType)
        {
            List<string> categories = new List<string>();
            List<int> series = new List<int>();

            var now = System.DateTime.Today;
            // Passing false for useUserOverride makes day and month names come from the working
            // language's culture defaults, not from the machine's user settings.
            var culture = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
            var dtInfo = culture.DateTimeFormat;

            switch (chartType)
            {
                case 1: //Haftalık rapor için son Pazartesiden bu zamana kadar
                default:
                    {
                        // Maps DayOfWeek, where Sunday is 0, to 1 for Monday through 7 for Sunday.
                        // On Wednesday, (3+6)%7+1 = 3, so monday is today minus 2 days, and on
                        // Sunday the result 7 reaches back 6 days.
                        int currentDayOfWeek = ((int)now.DayOfWeek + 6) % 7 + 1;
                        DateTime monday = now.AddDays(((currentDayOfWeek - 1) * -1));

                        DateTime ww = monday;
                        while (ww <= now)
                        {
                            // The label pairs the abbreviated day name with the short date in the
                            // working culture.
                            categories.Add(string.Format("{0} ({1:d})", dtInfo.GetAbbreviatedDayName(ww.DayOfWeek), ww));
                            // Each day is queried from midnight to the next midnight, and the
                            // result is then narrowed to orders carried by the user's company.
                            var assignments = _transportOrderVehicleService.GetAllTransportOrderVehicles(vehicleAssignedDateFrom: ww, vehicleAssignedDateTo: ww.AddDays(1)).Where(x => x.TransportOrder.CarrierCompanyId == _workContext.CurrentUser.CompanyId);
                            series.Add(assignments.Count());
                            ww = ww.AddDays(1);
                        };
                    }

                    break;
                case 2: //Aylık rapor için bir yıl
                    {
                        // The range starts at the same day twelve months ago, and the loop's 13
                        // steps run through that month up to the current month.
                        var start = now.AddMonths(-12);
                        for (int i = 0; i <= 12; i++)
                        {
                            var monthStart = start.AddMonths(i);

                            categories.Add(string.Format("{0} {1:yy}", dtInfo.GetAbbreviatedMonthName(monthStart.Month), monthStart));
                            DateTime dt1 = new DateTime(monthStart.Year, monthStart.Month, 1);
                            // dt2 is the last day of the month plus one, which is the first day of
                            // the next month. dt1 to dt2 therefore spans the whole month, e.g. 1
                            // Feb to 1 Mar.
                            DateTime dt2 = new DateTime(monthStart.Year, monthStart.Month, DateTime.DaysInMonth(monthStart.Year, monthStart.Month)).AddDays(1);
                            var assignments = _transportOrderVehicleService.GetAllTransportOrderVehicles(vehicleAssignedDateFrom: dt1, vehicleAssignedDateTo: dt2).Where(x => x.TransportOrder.CarrierCompanyId == _workContext.CurrentUser.CompanyId);
                            series.Add(assignments.Count());

                        }
                    }

                    break;
            }

            return Json(new
            {
                categories = categories,
                series1 = series
            });
        }

        /// <summary>
        /// Counts orders from the first day of the current month at the user's authorized loading
        /// destinations, filtered on the first status flagged isClosed.
        /// </summary>
        [HttpPost]
        public ActionResult GetOpenTransportOrders()
        {
            int openTransportOrderCount = 0;
            var closedStatus = _transportOrderStatusService.GetAllTransportOrderStatus(isClosed: true).FirstOrDefault();
            // Only the Ids of authorized destinations marked as loading destinations are passed,
            // so orders are limited to those loading points.
            var accessableLoadingDestinationIds = _workContext.CurrentUser.AuthorizedTransportDestinations.Where(a => a.IsLoadingDestination == true).Select(t => t.Id).ToArray();
            openTransportOrderCount = _transportOrderService.GetAllTransportOrders(transportOrderStatusId: closedStatus.Id, authorizedLoadingDestinationIds: accessableLoadingDestinationIds, transportOrderDateFrom: new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)).TotalCount;
            return Json(new
            {
                combinedData = openTransportOrderCount
            });
        }

        /// <summary>
        /// Counts orders for the same month and loading destinations as the other counters,
        /// filtered on the first status returned without any flag.
        /// </summary>
        [HttpPost]
        public ActionResult GetVehicleAssignedTransportOrders()
        {
            int assignedTransportOrderCount = 0;
            var openStatus = _transportOrderStatusService.GetAllTransportOrderStatus().FirstOrDefault();
            var accessableLoadingDestinationIds = _workContext.CurrentUser.AuthorizedTransportDestinations.Where(a => a.IsLoadingDestination == true).Select(t => t.Id).ToArray();
            assignedTransportOrderCount = _transportOrderService.GetAllTransportOrders(transportOrderStatusId: openStatus.Id, authorizedLoadingDestinationIds: accessableLoadingDestinationIds, transportOrderDateFrom: new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)).TotalCount;
            return Json(new
            {
                combinedData = assignedTransportOrderCount
            });
        }

        /// <summary>
        /// Counts orders for the same month and loading destinations, filtered on the first status
        /// flagged isCancelled.
        /// </summary>
        [HttpPost]
        public ActionResult GetClosedTransportOrders()
        {
            int closedTransportOrderCount = 0;
            var cancelledStatus = _transportOrderStatusService.GetAllTransportOrderStatus(isCancelled: true).FirstOrDefault();
            var accessableLoadingDestinationIds = _workContext.CurrentUser.AuthorizedTransportDestinations.Where(a => a.IsLoadingDestination == true).Select(t => t.Id).ToArray();
            // TotalCount is taken as the number of orders matching all three filters, and it is
            // returned as combinedData, the same key the other two counters use.
            closedTransportOrderCount = _transportOrderService.GetAllTransportOrders(transportOrderStatusId: cancelledStatus.Id, authorizedLoadingDestinationIds: accessableLoadingDestinationIds, transportOrderDateFrom: new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)).TotalCount;
            return Json(new
            {
                combinedData = closedTransportOrderCount
            });
        }
    }
}
