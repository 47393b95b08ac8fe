/*
 * Builds the transport performance report data and streams the waybill and settlement reports as
 * Excel files. GetTransportPerformanceData runs a stored procedure with the filters and the
 * current user's id. It totals the rows by warehouse, region and customer, then cuts the records
 * down to one last row per warehouse and fills in cumulative rates from the warehouse totals. Each
 * export action checks report permission, widens the end date to the last second of its day and
 * runs its stored procedure. It then loads the resulting DataTable into an EPPlus worksheet,
 * replaces the header row with localized captions and returns the package from a memory stream.
 */
using ReportTMS.Helpers;
using ReportTMS.Models;
using ReportTMS.Models.Reports;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Data;

namespace ReportTMS.Controllers.Reports
{
    public partial class ReportsController : BaseController
    {
        /// <summary>
        /// Builds the model in stages. It fetches rows, computes the three total lists from the
        /// full row set, and only then replaces Records with per-warehouse last rows, so the totals
        /// must be built before that replacement.
        /// </summary>
        private TransportPerformanceReportModel GetTransportPerformanceData(TransportPerformanceFilterModel filters)
        {
            TransportPerformanceReportModel model = new TransportPerformanceReportModel();
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            // Moves the end to 23:59:59 of the chosen day, so that day is included in the range.
            // An unset end date (DateTime.MinValue) falls back to the end of today, for example
            // day 15 at 00:00 becomes day 15 at 23:59:59.
            filters.EndDate = filters.EndDate != DateTime.MinValue ? filters.EndDate.Date.AddDays(1).AddSeconds(-1) : DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            model.Filters = filters;
            var dict = Converters.ConvertFilter(filters);
            // The user id is added after ConvertFilter, so the stored procedure also receives it
            // as a parameter.
            dict.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));

            var dataTable = DatabaseHelper.ListFromStoredProcedure("ReportView_TransportPerformanceList", dict);
            model.Records = Converters.ConvertDataTable<TransportPerformanceListModel>(dataTable);

            // If conversion yields null, the totals stay unset and the model is returned with only
            // Filters filled.
            if (model.Records != null)
            {
                // Groups by warehouse, so each warehouse yields one total over all its rows, and
                // its registered vehicle count is taken from its latest row. LastOrDefault relies
                // on the stored procedure's row order to pick the latest counts.
                model.TotalByWarehouse = model.Records.GroupBy(r => new
                {
                    r.Warehouse
                }).Select(r => new TransportPerformanceDetailsModel
                {
                    Warehouse = r.Key.Warehouse,
                    TotalRegisteredVehicle = r.LastOrDefault().TotalRegisteredVehicle,
                    CumulativeOrderCount = r.Sum(x => x.TotalOrderCount),
                    LastWorkedVehicleCount = r.LastOrDefault().WorkedVehicle,
                    SumWorkedVehicleCount = r.Sum(x => x.WorkedVehicle),
                }).ToList();

                // OrderCount is taken from the last row of that region in the full list, and
                // CumulativeOrderCount sums all of its rows. For example, region rows with counts
                // 3, 5 and 2 give OrderCount 2 and CumulativeOrderCount 10.
                model.TotalByRegion = model.Records.GroupBy(r => new
                {
                    r.Region
                }).Select(r => new TransportPerformanceGraphModel
                {
                    Region = r.Key.Region,
                    OrderCount = model.Records.FindLast(x => x.Region == r.Key.Region).TotalOrderCount,
                    CumulativeOrderCount = r.Sum(x => x.TotalOrderCount)
                }).ToList();

                // Works the same way per customer: the last row gives OrderCount and the sum over
                // all rows gives CumulativeOrderCount.
                model.TotalByCustomer = model.Records.GroupBy(r => new
                {
                    r.Customer
                }).Select(r => new TransportPerformanceGraphModel
                {
                    Customer = r.Key.Customer,
                    OrderCount = model.Records.FindLast(x => x.Customer == r.Key.Customer).TotalOrderCount,
                    CumulativeOrderCount = r.Sum(x => x.TotalOrderCount)
                }).ToList();

                // Collects the last row for each warehouse, in the order each warehouse first
                // appears in the records.
                List<TransportPerformanceListModel> lastRows = new List<TransportPerformanceListModel>();

                foreach (var item in model.Records.Select(x => x.Warehouse).Distinct())
                    lastRows.Add(model.Records.FindLast(x => x.Warehouse == item));

                // From here on Records holds only these last rows, which the loop below updates
                // and the caller receives.
                model.Records = lastRows;

                foreach (var rec in model.Records)
                {
                    // Pairs the row with its warehouse total. A row with no matching total is left
                    // unchanged.
                    var total = model.TotalByWarehouse.Find(x => x.Warehouse == rec.Warehouse);
                    if (total != null)
                    {
                        // Only the day of the month is compared. If the warehouse's last row is
                        // not on the end date's day, there was no transport that day. The row's
                        // date becomes LastTransportDate and its order count is zeroed.
                        if (rec.MonthInformationDate.Day != filters.EndDate.Day)
                        {
                            rec.LastTransportDate = rec.MonthInformationDate;
                            rec.TotalOrderCount = 0;
                        }

                        rec.CumulativeOrderCount = total.CumulativeOrderCount;
                        // Cumulative orders divided by the summed worked vehicles, rounded to two
                        // decimals and stored as text. For example, 120 orders over 40 gives
                        // "3.00". When the divisor is zero, the localized "undefined" text is used
                        // instead.
                        rec.CumulativeWorkedVehicleRate = total.SumWorkedVehicleCount != 0 ? decimal.Round(decimal.Divide(rec.CumulativeOrderCount, total.SumWorkedVehicleCount), 2).ToString() : _globalService.GetResourceByResourceKey("web.report.undefined");
                        // Orders per registered vehicle per day. The day divisor is the end date's
                        // day when the last row falls on it; otherwise it is LastTransportDate's
                        // day, set just above. For example, 300 orders, 10 vehicles and end day 15
                        // give 300 / 10 / 15 = "2.00".
                        rec.CumulativeRegisteredVehicleRate = total.TotalRegisteredVehicle != 0 ? decimal.Round(decimal.Divide(decimal.Divide(rec.CumulativeOrderCount, total.TotalRegisteredVehicle), (rec.MonthInformationDate.Day == filters.EndDate.Day ? filters.EndDate.Day : rec.LastTransportDate.Day)), 2).ToString() : _globalService.GetResourceByResourceKey("web.report.undefined");
                    }
                }
            }

            return model;
        }

        /// <summary>
        /// Redirects to the permission page when the user lacks the Waybill report right. Otherwise
        /// it returns an .xlsx built directly from the stored procedure's DataTable.
        /// </summary>
        [Authorize, HttpPost]
        public IActionResult WaybillExcelExport(WaybillFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("Waybill", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");

            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));

            var model = new WaybillReportModel();
            // Moves the end to the last second of the chosen day so that whole day is included.
            filters.EndDate = filters.EndDate.AddDays(1).AddSeconds(-1);

            model.Filters = filters;
            var dict = Converters.ConvertFilter(filters);
            dict.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));

            var dataTable = DatabaseHelper.ListFromStoredProcedure("ReportView_WaybillReportList", dict);
            model.Records = Converters.ConvertDataTableToArray<WaybillListModel>(dataTable);
            // The captions are positional: caption i overwrites header cell i + 1. Their order
            // must therefore match the stored procedure's column order. Any columns beyond the
            // caption count keep their DataTable column names.
            var columns = new[] {
                _globalService.GetResourceByResourceKey("web.report.Waybill.Date"),
                _globalService.GetResourceByResourceKey("web.report.Waybill.Time"),
                _globalService.GetResourceByResourceKey("web.report.Waybill.Status"),
                _globalService.GetResourceByResourceKey("Web.Reports.UnassignedVehicles.TransportOrderNumber"),
                _globalService.GetResourceByResourceKey("Web.TransportDestinations.Fields.WaybillNumber"),
                _globalService.GetResourceByResourceKey("Web.WaybillTypes.Fields.WaybillTypeName"),
                _globalService.GetResourceByResourceKey("Web.FuelConsumptionRate.Fields.VehiclePlate"),
                _globalService.GetResourceByResourceKey("Web.TransportVehicles.Fields.TransportVehicleType"),
                _globalService.GetResourceByResourceKey("Web.TransportVehicles.Fields.VehicleOwnershipId"),
                _globalService.GetResourceByResourceKey("Web.TransportOrders.Fields.ServiceCode"),
                _globalService.GetResourceByResourceKey("Web.TransportOrderWaybill.Fields.VehicleLeaveKM"),
                _globalService.GetResourceByResourceKey("web.report.Arrival.KM"),
                _globalService.GetResourceByResourceKey("web.report.Difference.KM"),
                _globalService.GetResourceByResourceKey("Web.Users.Fields.DistrictName"),
                _globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse"),
                _globalService.GetResourceByResourceKey("Web.CustomerRateCard.Fields.TransferType"),
                _globalService.GetResourceByResourceKey("web.report.Stores.It.Goes"),
                _globalService.GetResourceByResourceKey("Web.TransportVehicleClearanceBalance.Fields.TotalExtraKM"),
                _globalService.GetResourceByResourceKey("web.report.Farthest.KM"),
                _globalService.GetResourceByResourceKey("web.report.Driver.Name"),
                _globalService.GetResourceByResourceKey("web.report.Number.Stations")
            };
            var ds = new DataSet();
            ds.Tables.Add(dataTable);

            var stream = new MemoryStream();
            // The package writes into the memory stream on Save. The stream is not disposed here
            // because File reads it later.
            using (var excel = new ExcelPackage(stream))
            {
                var workSheet = excel.Workbook.Worksheets.Add(_globalService.GetResourceByResourceKey("web.report.Waybill"));

                // The true argument writes the DataTable column names to row 1, so data starts at
                // row 2 and the caption loop below can overwrite row 1.
                workSheet.Cells.LoadFromDataTable(ds.Tables[0], true);
                // The date layout follows the culture check: day first when IsCultureTr() is true,
                // month first otherwise. Column 2 holds the time.
                workSheet.Column(1).Style.Numberformat.Format = IsCultureTr() ? "dd.MM.yyyy" : "MM.dd.yyyy";
                workSheet.Column(2).Style.Numberformat.Format = "HH:mm:ss";
                // Columns 11 and 12 line up with the leave KM and arrival KM captions and get
                // thousand separators.
                workSheet.Column(11).Style.Numberformat.Format = "#,##0";
                workSheet.Column(12).Style.Numberformat.Format = "#,##0";
                // Widths are clamped between 22 and 50. They are fitted before the captions are
                // written, so they reflect the original column names and the data.
                workSheet.Cells.AutoFitColumns(22, 50);
                for (int i = 0; i < columns.Length; i++)
                {
                    workSheet.Cells[1, i + 1].Value = columns[i];
                    workSheet.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    workSheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                    workSheet.Cells[1, i + 1].Style.Font.Bold = true;
                }
                // Puts an auto filter over the used range, header row included.
                workSheet.Cells[workSheet.Cells.Address].AutoFilter = true;
                excel.Save();
            }

            // Rewinds the stream after Save so the file result is read from the start.
            stream.Position = 0;
            var warehouseName = _globalService.GetResourceByResourceKey("web.report.Selected.Warehouses");
            // The file name uses the warehouse only when exactly one is selected. Otherwise it
            // uses a localized generic label.
            if (filters.Warehouse.Length == 1)
            {
                warehouseName = filters.Warehouse[0];
            }
            // The name has the form warehouse_start - end_reportname.xlsx. Both dates use the same
            // culture-dependent layout as the sheet, and the end date is the already widened one.
            string excelName = warehouseName + "_" + (IsCultureTr() ? filters.StartDate.ToString("dd.MM.yyyy") : filters.StartDate.ToString("MM.dd.yyyy")) + " - " + (IsCultureTr() ? filters.EndDate.ToString("dd.MM.yyyy") : filters.EndDate.ToString("MM.dd.yyyy")) + "_" + _globalService.GetResourceByResourceKey("web.report.Waybill") + ".xlsx";

            return File(stream, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", excelName);
        }

        /// <summary>
        /// Follows the same flow as the waybill export, with a Settlement permission check, a
        /// different stored procedure and some columns removed before export.
        /// </summary>
        [Authorize, HttpPost]
        public IActionResult SettlementExcelExport(SettlementFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("Settlement", HttpContext.User))
                return Redirect("/Auth/PermissionDenied");

            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));

            var model = new SettlementReportModel();
            filters.EndDate = filters.EndDate.AddDays(1).AddSeconds(-1);

            model.Filters = filters;
            var dict = Converters.ConvertFilter(filters);
            dict.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));

            var dataTable = DatabaseHelper.ListFromStoredProcedure("ReportView_SettlementList", dict);

            // These columns are dropped from the DataTable, so they appear neither in the records
            // nor in the sheet. The Contains check skips any name the procedure did not return.
            var columnsToDelete = new string[] { "CustomerName", "StationBonus", "StationCount" };
            foreach (var item in columnsToDelete)
            {
                if (dataTable.Columns.Contains(item))
                {
                    dataTable.Columns.Remove(item);
                }
            }

            model.Records = Converters.ConvertDataTableToArray<SettlementListModel>(dataTable).ToList();

            // These captions are positional over the DataTable columns that remain after the
            // removal above, and are written to header cells 1 onward.
            var columns = new[]
            {
                _globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse"),
                _globalService.GetResourceByResourceKey("Web.TransportDestinations.Fields.WaybillNumber"),
                _globalService.GetResourceByResourceKey("Web.TransportOrders.Fields.ServiceCode"),
                _globalService.GetResourceByResourceKey("Web.WaybillTypes.Fields.WaybillTypeName"),
                _globalService.GetResourceByResourceKey("Web.Trailers.Fields.PlateNumber"),
                _globalService.GetResourceByResourceKey("Web.CustomerRateCard.Fields.TransferType"),
                _globalService.GetResourceByResourceKey("web.report.Store.Waybill"),
                _globalService.GetResourceByResourceKey("web.report.KM"),
                _globalService.GetResourceByResourceKey("Web.TransportVehicleClearanceBalance.Fields.TotalExtraKM"),
                _globalService.GetResourceByResourceKey("web.report.Farthest.KM"),
                _globalService.GetResourceByResourceKey("web.report.Amount.Settlement"),
                 _globalService.GetResourceByResourceKey("web.report.Number.Stations"),
                 _globalService.GetResourceByResourceKey("web.report.Station.Bonus"),
        };
            var ds = new DataSet();
            ds.Tables.Add(dataTable);

            var stream = new MemoryStream();
            using (var excel = new ExcelPackage(stream))
            {
                var workSheet = excel.Workbook.Worksheets.Add(_globalService.GetResourceByResourceKey("web.report.Settlement"));

                workSheet.Cells.LoadFromDataTable(ds.Tables[0], true);
                // Column 11 lines up with the settlement amount caption and is shown with two
                // decimals.
                workSheet.Column(11).Style.Numberformat.Format = "#,##0.00";
                workSheet.Cells.AutoFitColumns(22, 50);
                for (int i = 0; i < columns.Length; i++)
                {
                    workSheet.Cells[1, i + 1].Value = columns[i];
                    workSheet.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    workSheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                    workSheet.Cells[1, i + 1].Style.Font.Bold = true;
                }
                // Turns on filtering over the whole used range so each column can be filtered in
                // the exported sheet.
                workSheet.Cells[workSheet.Cells.Address].AutoFilter = true;
                excel.Save();
            }

            // Rewinds the stream so the returned file starts at the first byte.
            stream.Position = 0;

            var warehouseName = _globalService.GetResourceByResourceKey("web.report.Selected.Warehouses");
            // A single selected warehouse names the file; any other count uses the localized
            // generic label.
            if (filters.Warehouse.Length == 1)
            {
                warehouseName = filters.Warehouse[0];
            }
            string excelName = warehouseName + "_" + (IsCultureTr() ? filters.StartDate.ToString("dd.MM.yyyy") : filters.StartDate.ToString("MM.dd.yyyy")) + " - " + (IsCultureTr() ? filters.EndDate.ToString("dd.MM.yyyy") : filters.EndDate.ToString("MM.dd.yyyy")) + "_" + _globalService.GetResourceByResourceKey("web.report.Settlement") + ".xlsx";

            // Returns the stream as an .xlsx download named from the warehouse, the date range and
            // the localized report name.
            return File(stream, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", excelName);
        }
    }
}
