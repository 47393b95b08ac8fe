/*
 * Serves the JSON endpoints behind the transport order dashboards. Grid actions return a short
 * list of orders or a paged list of vehicle assignments. Chart actions return parallel label and
 * count arrays, one entry per day. Grid actions check a permission first and, if it fails, answer
 * with a localized no-access text instead of JSON; chart actions make no such check. Every day's
 * count comes from its own service query, except in the vehicle chart, which loads orders once and
 * filters them in memory.
 */
using Autofac;
using CaldeTec.Core;
using CaldeTec.Core.Domain;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Web.Models.TransportOrders;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using System.Transactions;
using CaldeTec.Data;
using AutoMapper;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Services.Common;
using Newtonsoft.Json;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        #region Methods    
        #region Dashboard Grid
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderListDashboard(GridCommand command)
        {
            // On failure the grid receives plain text, the localized NoAccess message with the
            // permission name filled in, rather than a GridModel.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrders"));

            // Paging in command is ignored; only the first five orders from the company's result
            // are shown, in the order the service returns them.
            var orders = _transportOrderService.GetAllTransportOrders(companyId: _workContext.CurrentUser.CompanyId).Take(5).ToList();
            // Total is the size of the loaded list, so it is at most five.
            var gridModel = new GridModel<TransportOrderModel>
            {
                Data = orders.Select(x =>
                {
                    return x.ToModel<TransportOrder, TransportOrderModel>();
                }),
                Total = orders.Count
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Returns one label and one order count per day, from Monday of the current week through
        /// today, so the arrays hold between one and seven entries.
        /// </summary>
        [HttpPost]
        public ActionResult TransportOrderListChartData()
        {
            var labels = new List<string>();
            var values = new List<int>();

            //Get Weekdays
            DateTime dtToday = DateTime.Today;
            // Only the day name comes from this culture; the {1:d} date in each label follows the
            // thread's current culture, because string.Format is called without a provider.
            var cultureInfo = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
            DateTimeFormatInfo dtInfo = cultureInfo.DateTimeFormat;

            // DayOfWeek numbers Sunday as 0, so it becomes 7 and the week runs Monday to Sunday.
            // For example, Wednesday is 3, so the start is today minus 2 days; Sunday becomes 7,
            // so the start is today minus 6 days.
            int i_maximum_search_dates = (int)dtToday.DayOfWeek;
            if (i_maximum_search_dates == 0)
                i_maximum_search_dates = 7;
            DateTime dtWeekStart = dtToday.AddDays(-1 * (i_maximum_search_dates - 1));

            // The do-while runs at least once, so on a Monday the arrays still hold today's entry.
            do
            {
                labels.Add(string.Format("{0} ({1:d})", dtInfo.GetAbbreviatedDayName(dtWeekStart.DayOfWeek), dtWeekStart));
                // Each day issues a separate query whose window runs from that day's midnight to
                // the next midnight.
                values.Add(_transportOrderService.GetAllTransportOrders(companyId: _workContext.CurrentUser.CompanyId, transportOrderDateFrom: dtWeekStart, transportOrderDateTo: dtWeekStart.AddDays(1)).TotalCount);
                dtWeekStart = dtWeekStart.AddDays(1);
            } while (dtWeekStart <= dtToday);

            return Json(new { labels, values });
        }

        /// <summary>
        /// Covers the eight days before today in values and reports today's count separately as
        /// total.
        /// </summary>
        [HttpPost]
        public ActionResult TransportOrdersChartData_New(bool isMyList)
        {
            var labels = new List<string>();
            var values = new List<int>();
            int total = 0;

            //Get Weekdays
            DateTime dtToday = DateTime.Today;
            var cultureInfo = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
            DateTimeFormatInfo dtInfo = cultureInfo.DateTimeFormat;

            DateTime dtWeekStart = dtToday.AddDays(-8);
            // The strict less-than ends the loop once today is reached, so values always holds
            // eight entries, from today minus 8 through yesterday.
            do
            {
                labels.Add(string.Format("{0} ({1:d})", dtInfo.GetAbbreviatedDayName(dtWeekStart.DayOfWeek), dtWeekStart));
                // When isMyList is true, the company filter is null and the counts span all
                // companies; when false, they are limited to the current user's company.
                values.Add(_transportOrderService.GetAllTransportOrders(companyId: isMyList == false ? _workContext.CurrentUser.CompanyId : null, transportOrderDateFrom: dtWeekStart, transportOrderDateTo: dtWeekStart.AddDays(1)).TotalCount);
                dtWeekStart = dtWeekStart.AddDays(1);
            } while (dtWeekStart < dtToday);

            // Uses the same filter as the daily values, applied to today's window only.
            total = _transportOrderService.GetAllTransportOrders(companyId: isMyList == false ? _workContext.CurrentUser.CompanyId : null, transportOrderDateFrom: dtToday, transportOrderDateTo: dtToday.AddDays(1)).TotalCount;

            return Json(new { labels, values, total });
        }
        #endregion

        #region Dashboard MyList Grid
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderMyListDashboard(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrders"));

            // No company filter is passed here. As in the company grid, the command is ignored and
            // at most five orders are returned.
            var orders = _transportOrderService.GetAllTransportOrders().Take(5).ToList();
            var gridModel = new GridModel<TransportOrderModel>
            {
                Data = orders.Select(x =>
                {
                    return x.ToModel<TransportOrder, TransportOrderModel>();
                }),
                Total = orders.Count
            };
            return Json(gridModel);
        }

        [HttpPost]
        public ActionResult TransportOrderMyListChartData()
        {
            var labels = new List<string>();
            var values = new List<int>();

            //Get Weekdays
            DateTime dtToday = DateTime.Today;
            var cultureInfo = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
            DateTimeFormatInfo dtInfo = cultureInfo.DateTimeFormat;

            int i_maximum_search_dates = (int)dtToday.DayOfWeek;
            if (i_maximum_search_dates == 0)
                i_maximum_search_dates = 7;
            DateTime dtWeekStart = dtToday.AddDays(-1 * (i_maximum_search_dates - 1));

            do
            {
                labels.Add(string.Format("{0} ({1:d})", dtInfo.GetAbbreviatedDayName(dtWeekStart.DayOfWeek), dtWeekStart));
                // Uses the same Monday-based week as TransportOrderListChartData, but the counts
                // are not restricted to a company.
                values.Add(_transportOrderService.GetAllTransportOrders(transportOrderDateFrom: dtWeekStart, transportOrderDateTo: dtWeekStart.AddDays(1)).TotalCount);
                dtWeekStart = dtWeekStart.AddDays(1);
            } while (dtWeekStart <= dtToday);

            return Json(new { labels, values });
        }
        #endregion

        #region Dashboard Vehicle Grid
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderVehicleListDashboard(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrderVehicles))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportOrderVehicles"));

            // Takes the first status this filter returns; at least one must exist, since its Id is
            // read without a check.
            var inprogressTransportOrderStatus = _transportOrderStatusService.GetAllTransportOrderStatus(null, null, true, null, null, null, null, true).FirstOrDefault();
            // Orders are filtered by that status only, with no company filter, unlike the vehicle
            // chart below.
            var transportOrders = _transportOrderService.GetAllTransportOrders(transportOrderStatusId: inprogressTransportOrderStatus.Id);

            var transportOrdersVehicle = new List<TransportOrderVehicle>();
            // Flattens every non-deleted vehicle assignment of those orders into one list before
            // any paging.
            for (int i = 0; i < transportOrders.TotalCount; i++)
            {
                var transportOrderVehicle = transportOrders[i].TransportOrderVehicles.Where(x => !x.IsDeleted);
                transportOrdersVehicle.AddRange(transportOrderVehicle);
            }
            // Paging happens in memory after sorting with the newest assignment first; the grid's
            // Page is 1-based, hence the minus one.
            var pagedTransportOrdersVehicle = new PagedList<TransportOrderVehicle>(transportOrdersVehicle.OrderByDescending(x => x.VehicleAssignedDate).ToList(),
            command.Page - 1, command.PageSize);

            var gridModel = new GridModel<TransportOrderVehicleModel>
            {
                Data = pagedTransportOrdersVehicle.Select(x =>
                {
                    return x.ToModel<TransportOrderVehicle, TransportOrderVehicleModel>();
                }),
                Total = pagedTransportOrdersVehicle.TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost]
        public ActionResult TransportOrderVehicleChartData()
        {
            var labels = new List<string>();
            var values = new List<int>();

            var inprogressTransportOrderStatus = _transportOrderStatusService.GetAllTransportOrderStatus(null, null, true, null, null, null, null, true).FirstOrDefault();
            // Orders for this status and the user's company are loaded once and reused for every
            // day of the loop.
            var transportOrders = _transportOrderService.GetAllTransportOrders(transportOrderStatusId: inprogressTransportOrderStatus.Id, companyId: _workContext.CurrentUser.CompanyId);

            //Get Weekdays
            DateTime dtToday = DateTime.Today;
            var cultureInfo = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
            DateTimeFormatInfo dtInfo = cultureInfo.DateTimeFormat;

            int i_maximum_search_dates = (int)dtToday.DayOfWeek;
            if (i_maximum_search_dates == 0)
                i_maximum_search_dates = 7;
            // Same Monday-based week start as the order charts.
            DateTime dtWeekStart = dtToday.AddDays(-1 * (i_maximum_search_dates - 1));

            do
            {
                var lstTransportOrderVehicle = new List<TransportOrderVehicle>();
                labels.Add(string.Format("{0} ({1:d})", dtInfo.GetAbbreviatedDayName(dtWeekStart.DayOfWeek), dtWeekStart));

                for (int i = 0; i < transportOrders.TotalCount; i++)
                {
                    // Both bounds are inclusive, so an assignment stamped exactly at the midnight
                    // between two days counts on both of them.
                    var transportOrderItems = transportOrders[i].TransportOrderVehicles.Where(x => !x.IsDeleted && x.VehicleAssignedDate >= dtWeekStart && x.VehicleAssignedDate <= dtWeekStart.AddDays(1));
                    lstTransportOrderVehicle.AddRange(transportOrderItems);
                }
                // Counts vehicle assignments, not orders, so one order with two vehicles assigned
                // that day adds two.
                values.Add(lstTransportOrderVehicle.Count());
                dtWeekStart = dtWeekStart.AddDays(1);
            } while (dtWeekStart <= dtToday);
            return Json(new { labels, values });
        }
        #endregion
        #endregion
    }
}
