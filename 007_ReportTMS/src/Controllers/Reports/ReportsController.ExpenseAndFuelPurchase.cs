/*
 * Builds two reports from stored procedures: an Excel download of transport order expenses, and
 * the non-working fuel purchase report, which is served as a page, as paged JSON rows and as an
 * Excel download. Every action first checks the current user's report permission. It then lets the
 * filter apply user settings, fills missing dates with defaults and widens end dates to the last
 * second of their day. The filter becomes procedure parameters with the user id added. The
 * returned DataTable is either mapped to list models or written straight into a worksheet whose
 * header row is replaced by localized captions.
 */
using ReportTMS.Extensions;
using ReportTMS.Helpers;
using ReportTMS.Models.Reports;
using ReportTMS.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Localization;
using Newtonsoft.Json;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace ReportTMS.Controllers.Reports
{
    public partial class ReportsController : BaseController
    {
        [Authorize]
        [HttpPost]
        public IActionResult ExpenseExcelExport(ExpensesFilterModel filters)
        {
            // Users without the expense report permission get a redirect instead of a file, so no
            // query runs.
            if (AuthHelper.AuthorizeReport("TransportOrderExpensesReport", HttpContext.User) == false)
                return Redirect("/Auth/PermissionDenied");

            // Runs before the date defaults and the parameter conversion, so whatever it sets on
            // the filter reaches the stored procedure.
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            ExpensesReportModel model = new ExpensesReportModel();
            // An unset start date (DateTime.MinValue, the value left when nothing is bound)
            // defaults to one month before today; a given one is cut to midnight so the whole
            // first day is included.
            filters.TransportOrderStartDate = filters.TransportOrderStartDate != DateTime.MinValue ? filters.TransportOrderStartDate.Date : DateTime.Now.AddMonths(-1).Date;
            // End dates move to 23:59:59 of their own day so the range is inclusive: an end given
            // as 14:30 becomes 23:59:59 that day, and an unset end becomes the last second of
            // today.
            filters.TransportOrderEndDate = filters.TransportOrderEndDate != DateTime.MinValue ? filters.TransportOrderEndDate.Date.AddDays(1).AddSeconds(-1) : DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            // The expense date range follows the same rules independently of the transport order
            // range, and both ranges are sent to the procedure.
            filters.ExpensesStartDate = filters.ExpensesStartDate != DateTime.MinValue ? filters.ExpensesStartDate.Date : DateTime.Now.AddMonths(-1).Date;
            filters.ExpensesEndDate = filters.ExpensesEndDate != DateTime.MinValue ? filters.ExpensesEndDate.Date.AddDays(1).AddSeconds(-1) : DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            model.Filters = filters;
            var parameters = Converters.ConvertFilter(filters);
            // The user id is added after conversion, so the procedure always receives it whatever
            // the filter carries.
            parameters.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            DataTable records = DatabaseHelper.ListFromStoredProcedure("ReportView_ExpenseList", parameters);
            model.Records = Converters.ConvertDataTableToArray<ExpensesListModel>(records).ToList();


            #region Export to Excel

            // Header captions in column order: entry i replaces the caption of column i+1, so this
            // order must match the column order of the procedure result. With 13 entries, any
            // further result columns keep their raw column names.
            string[] resources = new string[] {
                _globalService.GetResourceByResourceKey("Web.Users.Fields.DistrictName"),
                _globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse"),
                _globalService.GetResourceByResourceKey("Web.TransportOrders.Fields.TransportOrderDate"),
                _globalService.GetResourceByResourceKey("Web.Reports.UnassignedVehicles.TransportOrderNumber"),
                _globalService.GetResourceByResourceKey("Web.TransportDestinations.Fields.WaybillNumber"),
                _globalService.GetResourceByResourceKey("Web.Trailers.Fields.PlateNumber"),
                _globalService.GetResourceByResourceKey("Web.TransportVehicles.Fields.TransportVehicleType"),
                _globalService.GetResourceByResourceKey("Web.FuelConsumptionRate.Fields.Category"),
                _globalService.GetResourceByResourceKey("Web.Expenses.Fields.ExpenseType"),
                _globalService.GetResourceByResourceKey("web.report.Expense.Date"),
                _globalService.GetResourceByResourceKey("Web.Expenses.Fields.ExpenseAmount"),
                _globalService.GetResourceByResourceKey("Widgets.Ticket.Fields.Description"),
                _globalService.GetResourceByResourceKey("web.report.Expense.Category"),
            };

            // LoadFromDataTable below reads the DataSet's first table, which is the procedure
            // result added here.
            var dataSet = new DataSet();
            dataSet.Tables.Add(records);

            // Not disposed here because the FileResult returned at the end reads from it after the
            // action has finished.
            var stream = new MemoryStream();

            using (var package = new ExcelPackage(stream))
            {
                // The sheet name and the file name suffix come from the same resource key.
                var worksheet = package.Workbook.Worksheets.Add(_globalService.GetResourceByResourceKey("web.report.Transport.Order.Costs.Report"));
                // Column names go into row 1 and data rows start at row 2; the caption loop below
                // overwrites row 1.
                worksheet.Cells.LoadFromDataTable(dataSet.Tables[0], true);

                // Formats are applied by column position, so column 3 must hold the transport
                // order date, column 10 the expense date and column 11 the amount; if the
                // procedure's column order changes, these formats land on the wrong data. When
                // IsCultureTr is true dates are day first, otherwise month first.
                worksheet.Column(3).Style.Numberformat.Format = this.IsCultureTr() ? "dd.MM.yyyy" : "MM.dd.yyyy";
                worksheet.Column(10).Style.Numberformat.Format = this.IsCultureTr() ? "dd.MM.yyyy HH:mm:ss" : "MM.dd.yyyy HH:mm:ss";
                worksheet.Column(11).Style.Numberformat.Format = "#,##0.00";

                // Widths are fitted to the content present now, kept between 22 and 50, before the
                // localized captions are written.
                worksheet.Cells.AutoFitColumns(22, 50);

                // Each caption cell gets a solid light blue fill and bold text.
                for (int i = 0; i < resources.Length; i++)
                {
                    worksheet.Cells[1, i + 1].Value = resources[i];
                    worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.FromArgb(184, 204, 228));
                    worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                }

                // Adds filter dropdowns over the worksheet's cell range, starting from the caption
                // row.
                worksheet.Cells[worksheet.Cells.Address].AutoFilter = true;

                package.Save();
            }

            // Saving leaves the stream positioned at its end; without rewinding, the response
            // would send no bytes.
            stream.Position = 0;

            //File name with dates
            var locWarehouseName = _globalService.GetResourceByResourceKey("web.report.Selected.Warehouses");
            // Exactly one selected warehouse puts its name first in the file name; none or several
            // use the localized label for selected warehouses.
            if (filters.Warehouse.Length == 1)
            {
                locWarehouseName = filters.Warehouse[0];
            }

            // Joins warehouse, transport order range, expense range and report title with
            // underscores, each range written as "start - end" in the culture's day-first or
            // month-first order. End dates print as their own day, since only their time of day
            // was changed.
            var fileName = locWarehouseName + "_" +
                          (!this.IsCultureTr() ? filters.TransportOrderStartDate.ToString("MM.dd.yyyy") : filters.TransportOrderStartDate.ToString("dd.MM.yyyy")) + " - " +
                          (!this.IsCultureTr() ? filters.TransportOrderEndDate.ToString("MM.dd.yyyy") : filters.TransportOrderEndDate.ToString("dd.MM.yyyy")) + "_" +
                          (!this.IsCultureTr() ? filters.ExpensesStartDate.ToString("MM.dd.yyyy") : filters.ExpensesStartDate.ToString("dd.MM.yyyy")) + " - " +
                          (!this.IsCultureTr() ? filters.ExpensesEndDate.ToString("MM.dd.yyyy") : filters.ExpensesEndDate.ToString("dd.MM.yyyy")) + "_" +
                          _globalService.GetResourceByResourceKey("web.report.Transport.Order.Costs.Report") + ".xlsx";

            // Served with the xlsx content type and a file name, so the browser downloads it as a
            // workbook.
            return File(stream, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fileName);
            #endregion
        }
        
        /// <summary>
        /// GET entry for the page; an empty filter gets the same defaults as a posted one through
        /// the shared loader.
        /// </summary>
        [Authorize]
        public IActionResult NonWorkingFuelPurchase()
        {
            if (AuthHelper.AuthorizeReport("NonWorkingFuelPurchase", HttpContext.User) == false)
                return Redirect("/Auth/PermissionDenied");

            var model = GetNonWorkingFuelPurchaseData(new NonWorkingFuelPurchaseFilterModel());
            return View(model);
        }

        /// <summary>
        /// Posting the filter form reloads the same view with the submitted filter.
        /// </summary>
        [Authorize]
        [HttpPost]
        public IActionResult NonWorkingFuelPurchase(NonWorkingFuelPurchaseFilterModel filters)
        {
            if (AuthHelper.AuthorizeReport("NonWorkingFuelPurchase", HttpContext.User) == false)
                return Redirect("/Auth/PermissionDenied");

            var model = GetNonWorkingFuelPurchaseData(filters);
            return View(model);
        }

        /// <summary>
        /// Shared by the GET and POST page actions: applies user settings, defaults the range to
        /// the last month through today, runs the procedure and returns the model with the
        /// normalized filter for the view to show.
        /// </summary>
        private NonWorkingFuelPurchaseReportModel GetNonWorkingFuelPurchaseData(NonWorkingFuelPurchaseFilterModel filters)
        {
            NonWorkingFuelPurchaseReportModel model = new NonWorkingFuelPurchaseReportModel();
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));

            filters.StartDate = filters.StartDate != DateTime.MinValue ? filters.StartDate.Date : DateTime.Now.AddMonths(-1).Date;
            filters.EndDate = filters.EndDate != DateTime.MinValue ? filters.EndDate.Date.AddDays(1).AddSeconds(-1) : DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            model.Filters = filters;
            var parameters = Converters.ConvertFilter(filters);
            parameters.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            DataTable records = DatabaseHelper.ListFromStoredProcedure("ReportView_NonWorkingFuelPurchaseList", parameters);
            model.Records = Converters.ConvertDataTable<NonWorkingFuelPurchaseListModel>(records);

            return model;
        }

        /// <summary>
        /// Paged rows for the grid: the filter is normalized like the page load, and PageSize and
        /// PageNumber are passed unchanged to the same procedure.
        /// </summary>
        [Authorize]
        [HttpPost]
        public JsonResult NonWorkingFuelPurchaseData(NonWorkingFuelPurchaseFilterModel filters, int PageSize, int PageNumber)
        {
            // Without permission the caller gets an empty JSON array instead of a redirect, so a
            // grid request receives no rows.
            if (AuthHelper.AuthorizeReport("NonWorkingFuelPurchase", HttpContext.User) == false)
                return Json(Array.Empty<NonWorkingFuelPurchaseListModel>());

            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            NonWorkingFuelPurchaseReportModel model = new NonWorkingFuelPurchaseReportModel();

            filters.StartDate = filters.StartDate != DateTime.MinValue ? filters.StartDate.Date : DateTime.Now.AddMonths(-1).Date;
            filters.EndDate = filters.EndDate != DateTime.MinValue ? filters.EndDate.Date.AddDays(1).AddSeconds(-1) : DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            model.Filters = filters;
            var parameters = Converters.ConvertFilter(filters);
            parameters.Add("PageSize", PageSize);
            parameters.Add("PageNumber", PageNumber);
            parameters.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            DataTable records = DatabaseHelper.ListFromStoredProcedure("ReportView_NonWorkingFuelPurchaseList", parameters);
            model.Records = Converters.ConvertDataTable<NonWorkingFuelPurchaseListModel>(records);

            // Only the rows are returned; the normalized filter is not sent back.
            return Json(model.Records);
        }

        /// <summary>
        /// Same export flow as the expense export, with one date range and seven caption columns.
        /// </summary>
        [Authorize]
        [HttpPost]
        public IActionResult NonWorkingFuelPurchaseExcelExport(NonWorkingFuelPurchaseFilterModel filters)
        {
            if (AuthHelper.AuthorizeReport("NonWorkingFuelPurchase", HttpContext.User) == false)
                return Redirect("/Auth/PermissionDenied");

            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            NonWorkingFuelPurchaseReportModel model = new NonWorkingFuelPurchaseReportModel();
            filters.StartDate = filters.StartDate != DateTime.MinValue ? filters.StartDate.Date : DateTime.Now.AddMonths(-1).Date;
            filters.EndDate = filters.EndDate != DateTime.MinValue ? filters.EndDate.Date.AddDays(1).AddSeconds(-1) : DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            model.Filters = filters;
            var parameters = Converters.ConvertFilter(filters);
            parameters.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));
            DataTable records = DatabaseHelper.ListFromStoredProcedure("ReportView_NonWorkingFuelPurchaseList", parameters);
            model.Records = Converters.ConvertDataTableToArray<NonWorkingFuelPurchaseListModel>(records).ToList();


            #region Export to Excel

            // Captions for the seven result columns, in order; column 4 must be the receipt date
            // and columns 5 and 6 the received litres and amount for the formats below to land
            // correctly.
            string[] resources = new string[] {
                _globalService.GetResourceByResourceKey("Web.Users.Fields.DistrictName"),
                _globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse"),
                _globalService.GetResourceByResourceKey("Web.Trailers.Fields.PlateNumber"),
                _globalService.GetResourceByResourceKey("web.report.Fuel.Date.Received"),
                _globalService.GetResourceByResourceKey("web.report.Fuel.Received.LT"),
                _globalService.GetResourceByResourceKey("web.report.Fuel.Amount.Received"),
                _globalService.GetResourceByResourceKey("web.report.reason.for.not.working"),
            };

            var dataSet = new DataSet();
            dataSet.Tables.Add(records);

            var stream = new MemoryStream();

            using (var package = new ExcelPackage(stream))
            {
                var worksheet = package.Workbook.Worksheets.Add(_globalService.GetResourceByResourceKey("web.report.NonWorkingFuelPurchase"));
                worksheet.Cells.LoadFromDataTable(dataSet.Tables[0], true);

                // Dates are day first when IsCultureTr is true and month first otherwise; litres
                // and amount get thousands separators and two decimals.
                worksheet.Column(4).Style.Numberformat.Format = this.IsCultureTr() ? "dd.MM.yyyy" : "MM.dd.yyyy";
                worksheet.Column(5).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(6).Style.Numberformat.Format = "#,##0.00";
                
                worksheet.Cells.AutoFitColumns(22, 50);

                for (int i = 0; i < resources.Length; i++)
                {
                    worksheet.Cells[1, i + 1].Value = resources[i];
                    worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.FromArgb(184, 204, 228));
                    worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                }

                worksheet.Cells[worksheet.Cells.Address].AutoFilter = true;

                package.Save();
            }

            // Rewinds the saved stream so the download starts at the first byte.
            stream.Position = 0;

            //File name with dates
            var locWarehouseName = _globalService.GetResourceByResourceKey("web.report.Selected.Warehouses");
            // A single selected warehouse names the file; otherwise the localized label is used.
            if (filters.Warehouse.Length == 1)
            {
                locWarehouseName = filters.Warehouse[0];
            }

            // The file name holds the warehouse part, the date range in the culture's order and
            // the report title.
            var fileName = locWarehouseName + "_" +
                          (!this.IsCultureTr() ? filters.StartDate.ToString("MM.dd.yyyy") : filters.StartDate.ToString("dd.MM.yyyy")) + " - " +
                          (!this.IsCultureTr() ? filters.EndDate.ToString("MM.dd.yyyy") : filters.EndDate.ToString("dd.MM.yyyy")) + "_" +
                          _globalService.GetResourceByResourceKey("web.report.NonWorkingFuelPurchase") + ".xlsx";

            return File(stream, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fileName);
            #endregion
        }
    }
}
