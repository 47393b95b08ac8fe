/*
 * Serves the settlement, transport order comparison and KM difference reports. Settlement results
 * are returned only as JSON. One endpoint sends a chart payload whose per-customer, per-warehouse
 * and per-waybill-type sums are computed in memory from the full procedure result; the other sends
 * a paged row list for the grid. The comparison report loads yearly counts and groups them three
 * ways for its view. The KM difference actions only check permission and pass the filter on to
 * their loader. Each data path adds the current user id to the parameters built from the filter.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using ReportTMS.Models.Reports;
using ReportTMS.Helpers;

using System.Globalization;
using System.Data;
using Microsoft.EntityFrameworkCore;

namespace ReportTMS.Controllers.Reports
{
    public partial class ReportsController : BaseController
    {
        /********************* following function is used on settelment report***********************************************/
        #region Settelement Report

        [Authorize]
        [HttpPost]
        public JsonResult GetSettlementChartData(SettlementFilterModel filters)
        {
            // Created before the permission check, so the failure response at the end can include
            // it even when empty.
            SettlementReportModel report = new SettlementReportModel();
            // A denied request gets success false with no data.
            if (!Helpers.AuthHelper.AuthorizeReport("Settlement", HttpContext.User))
                return Json(new { success = false });
            try
            {
                // The chart defaults to the last seven days through today; a given end date is
                // widened to 23:59:59 of its day so that day is included.
                filters.StartDate = filters.StartDate == DateTime.MinValue ? DateTime.Now.AddDays(-7).Date : filters.StartDate.Date;
                filters.EndDate = filters.EndDate == DateTime.MinValue ? DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1);
                report.Filters = filters;
                var spfilter = Converters.ConvertFilter(filters);
                spfilter.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
                var dt = DatabaseHelper.ListFromStoredProcedure("ReportView_SettlementList", spfilter);
                report.Records = Converters.ConvertDataTable<SettlementListModel>(dt);

                // When the mapping returns null, all grouping is skipped and the success false
                // response below is sent.
                if (report.Records != null)
                {
                    // ToDictionary throws on a null customer or warehouse key; that exception is
                    // caught below and the caller gets success false.
                    report.AmountsByCustomer = report.Records.GroupBy(r => r.CustomerName).ToDictionary(x => x.Key, d => d.Sum(p => p.SettlementAmount));
                    report.AmountsByWarehouse = report.Records.GroupBy(r => r.Warehouse).ToDictionary(x => x.Key, d => d.Sum(p => p.SettlementAmount));

                    // The same customer sums as above, shaped as labelStr/dataArry pairs for the
                    // chart script.
                    var customerAmounts = report.Records.GroupBy(r => r.CustomerName).Select(x => new
                    {
                        labelStr = x.Key,
                        dataArry = x.Sum(d => d.SettlementAmount)
                    });
                    var warehouseAmounts = report.Records.GroupBy(r => r.Warehouse).Select(x => new
                    {
                        labelStr = x.Key,
                        dataArry = x.Sum(d => d.SettlementAmount)
                    });
                    // Distinct warehouse names in ascending order; this list fixes the order of
                    // every series built next and is returned as WareList.
                    var warehouseNames = report.Records.GroupBy(x => x.Warehouse).Select(x => new
                    {
                        labelStr = x.Key,
                        dataArry = x.Key.ToString()
                    }).OrderBy(x=>x.labelStr).Select(x=>x.labelStr).ToList();
                    // For each waybill type, one amount per warehouse in WareList order, with zero
                    // where that type has no rows. With warehouses A and B and a type found only
                    // in A with 100, its series is [A: 100, B: 0], so all series line up with the
                    // chart axis.
                    var waybillTypeAmounts = report.Records.GroupBy(x => x.WaybillType).Select(x => new
                    {
                        labelStr = x.Key,
                        dataArry = warehouseNames.Select(w => new KeyValuePair<string, decimal>(
        w, x.Where(d => d.Warehouse == w).Sum(s => s.SettlementAmount))).ToList()
                    }).ToList();
                    // The destination count is sent as a plain string; distances use one decimal
                    // and amounts use currency with two decimals, both in the request culture.
                    var totalRecords = report.Records.Sum(a => a.UnloadingTransportDestinationCount).ToString();
                    var bonus = report.Records.Sum(a => a.WaybillStationBonus).ToString("N1", CultureInfo.CurrentCulture);
                    var distance = report.Records.Sum(a => a.ActualDistance).ToString("N1", CultureInfo.CurrentCulture);
                    var FurthestKM = report.Records.Sum(a => a.FurthestKM).ToString("N1", CultureInfo.CurrentCulture);
                    var ExtraKM = report.Records.Sum(a => a.ExtraKM).ToString("N1", CultureInfo.CurrentCulture);
                    var totalAmount = report.Records.Sum(a => a.SettlementAmount).ToString("C2", CultureInfo.CurrentCulture);
                    // Every record falls in exactly one warehouse group and one customer group, so
                    // these two totals equal totalAmount; they are summed again from the
                    // dictionaries.
                    var totalWarehouseAmount = report.AmountsByWarehouse.Sum(a => a.Value).ToString("C2", CultureInfo.CurrentCulture);
                    var totalCustomerAmount = report.AmountsByCustomer.Sum(a => a.Value).ToString("C2", CultureInfo.CurrentCulture);
                    // Returns the whole report model, records and filter included, under
                    // waybillTypes alongside the chart series.
                    return Json(new
                    {
                        success = true,
                        stationsDataArray = waybillTypeAmounts,
                        WareList = warehouseNames,
                        waybillTypes = report,
                        dataArray2 = customerAmounts,
                        dataArray3 = warehouseAmounts,
                        totalRecords,
                        bonus,
                        distance,
                        totalAmount,
                        ExtraKM,
                        FurthestKM,
                        totalWarehouseAmount,
                        totalCustomerAmount,
                    });
                }
            }
            catch (Exception)
            {

            }
            // Reached when the records are null or any step above throws, since the catch drops
            // the exception.
            return Json(new
            {
                success = false,
                waybillTypes = report,
            });
        }

        [Authorize]
        [HttpPost]
        public JsonResult SettlementData(SettlementFilterModel filters, int PageSize, int PageNumber)
        {
            // A denied request receives an empty list, so the grid shows no rows.
            if (!Helpers.AuthHelper.AuthorizeReport("Settlement", HttpContext.User))
                return Json(new List<SettlementListModel>());
            SettlementReportModel report = new SettlementReportModel();
            // The grid defaults to a one-month window, while the chart defaults to seven days.
            filters.StartDate = filters.StartDate == DateTime.MinValue ? DateTime.Now.AddMonths(-1).Date : filters.StartDate.Date;
            filters.EndDate = filters.EndDate == DateTime.MinValue ? DateTime.Now.Date.AddDays(1).AddSeconds(-1) : filters.EndDate.Date.AddDays(1).AddSeconds(-1);
            report.Filters = filters;
            var spfilter = Converters.ConvertFilter(filters);
            // PageSize and PageNumber are passed unchanged; paging is done by the procedure.
            spfilter.Add("PageSize", PageSize);
            spfilter.Add("PageNumber", PageNumber);
            spfilter.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            var dt = DatabaseHelper.ListFromStoredProcedure("ReportView_SettlementList", spfilter);
            report.Records = Converters.ConvertDataTableToArray<SettlementListModel>(dt).ToList();
            return Json(report.Records);
        }
        #endregion
        /***************************************************************************/

        /********************* following function is used on TransportOrderComparison Report ***********************************************/
        #region "TransportOrderComparison"

        [Authorize]
        public IActionResult TransportOrderComparison()
        {
            // Denied users are redirected before any query runs.
            if (!Helpers.AuthHelper.AuthorizeReport("TransportOrderComparison", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");

            // The GET page starts from an empty filter, which the loader fills with the current
            // year.
            var report = GetTransportOrderComparisonData(new TransportOrderComparisonFilterModel());
            return View(report);
        }

        [Authorize]
        [HttpPost]
        public IActionResult TransportOrderComparison(TransportOrderComparisonFilterModel filters)
        {
            if (!Helpers.AuthHelper.AuthorizeReport("TransportOrderComparison", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");

            var report = GetTransportOrderComparisonData(filters);
            return View(report);
        }

        /// <summary>
        /// Loads order counts for the year range and builds three groupings of the same records for
        /// the view.
        /// </summary>
        private TransportOrderComparisonReportModel GetTransportOrderComparisonData(TransportOrderComparisonFilterModel filters)
        {
            TransportOrderComparisonReportModel report = new TransportOrderComparisonReportModel();
            // Applied before the year defaults, so any year it sets is kept unless one of the two
            // years is still zero.
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));

            // If either year is zero, both become the current year; a start year sent without an
            // end year is therefore replaced as well.
            if (filters.StartYear == 0 || filters.EndYear == 0)
            {
                filters.StartYear = DateTime.Now.Year;
                filters.EndYear = DateTime.Now.Year;
            }

            report.Filters = filters;
            var spfilter = Converters.ConvertFilter(filters);
            spfilter.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            var dt = DatabaseHelper.ListFromStoredProcedure("ReportView_TransportOrderComparisonList", spfilter);
            report.Records = Converters.ConvertDataTable<TransportOrderComparisonListModel>(dt);

            // Skipped when the mapping returns null, leaving the grouped arrays unset.
            if (report.Records != null)
            {
                // Finest grouping: one entry per date, region, warehouse and customer, summing
                // MonthlyTransportOrderCount across any rows that share that key.
                report.CountsByMonth = report.Records
                    .GroupBy(r => new { r.Date, r.Region, r.Warehouse, r.CustomerName })
                    .Select(r => new ComparisonDetailModel()
                    {
                        Date = r.Key.Date,
                        Region = r.Key.Region,
                        Warehouse = r.Key.Warehouse,
                        CustomerName = r.Key.CustomerName,
                        TotalOrderCount = r.Sum(x => x.MonthlyTransportOrderCount)
                    })
                    .ToArray();

                // Rolls the same counts up to date and region; the customer and warehouse fields
                // stay empty.
                report.CountsByRegion = report.Records
                    .GroupBy(r => new { r.Date, r.Region })
                    .Select(r => new ComparisonDetailModel()
                    {
                        Date = r.Key.Date,
                        Region = r.Key.Region,
                        TotalOrderCount = r.Sum(x => x.MonthlyTransportOrderCount)
                    })
                    .ToArray();

                // Rolls the counts up to date and customer, leaving region and warehouse empty.
                report.CountsByCustomer = report.Records
                    .GroupBy(r => new { r.Date, r.CustomerName })
                    .Select(r => new ComparisonDetailModel()
                    {
                        Date = r.Key.Date,
                        CustomerName = r.Key.CustomerName,
                        TotalOrderCount = r.Sum(x => x.MonthlyTransportOrderCount)
                    })
                    .ToArray();
            }

            return report;
        }
        #endregion


        /********************* following function is used on TransportOrderKMDifference Report ***********************************************/
        #region "TransportOrderKMDifference"


        [Authorize]
        public IActionResult TransportOrderKMDifference()
        {


            // Users without the KM difference permission are redirected before any data is loaded.
            if (!Helpers.AuthHelper.AuthorizeReport("TransportOrderKMDifference", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");
            // The GET page passes a new empty filter, leaving all defaulting to the loader.
            var report = GetTransportOrderKMDifferenceData(new TransportOrderKMDifferenceFilterModel());
            return View(report);
        }


        [Authorize]
        [HttpPost]
        public IActionResult TransportOrderKMDifference(TransportOrderKMDifferenceFilterModel filters)
        {

            if (!Helpers.AuthHelper.AuthorizeReport("TransportOrderKMDifference", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");
            // The posted filter goes to the same loader as the GET page.
            var report = GetTransportOrderKMDifferenceData(filters);

            return View(report);
        }

        #endregion


    }
}
