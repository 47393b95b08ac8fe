/*
 * Serves reports as Excel downloads and as an expenses page with a paged JSON feed. Each action
 * checks report permission and lets the filter model adjust itself for the current user. It then
 * widens end dates to the last second of the day, turns the filter into stored-procedure
 * parameters plus UserID, and reads a DataTable. The three Excel exports load that table into one
 * EPPlus worksheet held in a MemoryStream and replace row 1 with localized headers by position.
 * They format columns by index, rewind the stream and return it under a name built from the
 * warehouse choice and the date range. Both Expenses actions call GetExpensesData; ExpenseData
 * repeats its date defaults and adds paging parameters.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using ReportTMS.Helpers;
using ReportTMS.Models;
using ReportTMS.Models.Reports;
using Color = System.Drawing.Color;

namespace ReportTMS.Controllers.Reports
{
    public partial class ReportsController : BaseController
    {



        /// <summary>
        /// Builds the fuel consumption rate workbook from ReportView_FuelConsumptionRateList and
        /// returns it as an .xlsx download.
        /// </summary>
        [Authorize]
        [HttpPost]
        public IActionResult FuelConsumptionRateExcelExport(FuelConsumptionRateFilterModel filters)
        {
            // Failing the report permission check sends the browser to the permission-denied page
            // instead of returning a status code, because this action is reached by a form post.
            if (!AuthHelper.AuthorizeReport("FuelConsumptionRate", User))
            {
                return Redirect("/Auth/PermissionDenied");
            }

            // The filter model receives the current user id before any of its values are read or
            // converted into parameters.
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            FuelConsumptionRateReportModel model = new FuelConsumptionRateReportModel();

            // Moves the end to the last second of the same day, so a bound end value at midnight
            // of day D becomes D 23:59:59 and the whole day is included. The value is not
            // truncated with .Date first, so any time part it carries is kept and shifted.
            filters.EndDate = filters.EndDate.AddDays(1).AddSeconds(-1);
           
              
            model.Filters = filters;
            // UserID is added after conversion with Dictionary.Add, which throws ArgumentException
            // if ConvertFilter already produced a key named UserID.
            Dictionary<string, object> parameters = Converters.ConvertFilter(filters);
            parameters.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));


            DataTable dt = DatabaseHelper.ListFromStoredProcedure("ReportView_FuelConsumptionRateList", parameters);
            model.Records = Converters.ConvertDataTableToArray<FuelConsumptionRateListModel>(dt);

            // Header texts are matched to worksheet columns by position only. There are 13
            // entries, and they must follow the column order of dt after the two removals below.
            // Any extra column keeps its raw DataTable name from LoadFromDataTable.
            var header = new string[]
            {
                _globalService.GetResourceByResourceKey("Web.Users.Fields.DistrictName"),
                _globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse"),
                _globalService.GetResourceByResourceKey("web.report.Waybill.Date"),
                _globalService.GetResourceByResourceKey("Web.TransportOrders.Fields.TransportOrderNumber"),
                _globalService.GetResourceByResourceKey("Web.TransportOrders.Fields.BillNumber"),
                _globalService.GetResourceByResourceKey("Web.UETDSTransportNotification.Fields.PlateNumber"),
                _globalService.GetResourceByResourceKey("Web.TransportVehicles.Fields.TransportVehicleType"),
                _globalService.GetResourceByResourceKey("Web.FuelConsumptionRate.Fields.Category"), 
                _globalService.GetResourceByResourceKey("web.report.Vehicle.Description"),
                _globalService.GetResourceByResourceKey("Web.Common.Fields.MaterialProductGroup"),
                _globalService.GetResourceByResourceKey("web.report.km.done"),
                _globalService.GetResourceByResourceKey("web.fuelconsumptionrates"),
                _globalService.GetResourceByResourceKey("web.report.Required.Liters.Diesel")
            };
            // Dropping the two id columns keeps them out of the sheet and shifts the later columns
            // left. The indices 3, 12 and 13 used below count from after this removal.
            // DataColumnCollection.Remove throws if either name is missing from the procedure
            // result.
            dt.Columns.Remove("MaterialProductGroupId");
            dt.Columns.Remove("MaterialId");
            // The stream is not disposed here because it is handed to File below. ASP.NET Core's
            // FileStreamResult disposes it after writing the response.
            MemoryStream memoryStream = new MemoryStream();
            using (ExcelPackage excelPackage = new ExcelPackage(memoryStream))
            {
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.Add(_globalService.GetResourceByResourceKey("web.report.FuelConsumptionRate"));

                // Passing true writes the DataTable column names into row 1 and the data from row
                // 2 onward. TableStyles.None loads plain cells without creating an Excel table
                // object.
                worksheet.Cells.LoadFromDataTable(dt, true, TableStyles.None);
                // Column 3 holds the waybill date. Turkish culture shows day first, and any other
                // culture shows month first, so every row in this column displays the culture's
                // day order.
                worksheet.Column(3).Style.Numberformat.Format = IsCultureTr() ? "dd.MM.yyyy HH:mm:ss" : "MM.dd.yyyy HH:mm:ss";
                // Columns 12 and 13 are the consumption rate and the required diesel liters, shown
                // with thousands separators and two decimals.
                worksheet.Column(13).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(12).Style.Numberformat.Format = "#,##0.00";

                // Sizes each column to its content, keeping widths between 22 and 50.
                worksheet.Cells.AutoFitColumns(22, 50);

                for (int i = 0; i < header.Length; i++)
                {
                    // Overwrites the raw column name that LoadFromDataTable placed in row 1 with
                    // the localized header text.
                    worksheet.Cells[1, i + 1].Value = header[i];
                    worksheet.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                    worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    worksheet.Cells[1, i + 1].AutoFilter = true;
                }
                // Fits the columns again after the localized headers are written, so header length
                // counts toward the width.
                worksheet.Cells.AutoFitColumns(22, 50);
                // Places an autofilter over the range given by the worksheet's Cells address, in
                // addition to the per-cell flags set in the loop.
                worksheet.Cells[worksheet.Cells.Address].AutoFilter = true;
                // Save writes the package into memoryStream. It must run before the package is
                // disposed at the end of the using block, or the stream stays empty.
                excelPackage.Save();
            }

            // After Save the stream position sits at its end, so without rewinding the download
            // would contain no bytes.
            memoryStream.Position = 0;

            // The localized "selected warehouses" text is used unless exactly one warehouse was
            // chosen, in which case that warehouse value names the file. filters.Warehouse must be
            // non-null here, because Length is read directly.
            string warehousePart = $"{_globalService.GetResourceByResourceKey("web.report.Selected.Warehouses")}";
            if (filters.Warehouse.Length == 1)
            {
                warehousePart = filters.Warehouse[0];
            }
            // For Turkish culture with one warehouse W, the name takes the shape W_dd.MM.yyyy -
            // dd.MM.yyyy_Title.xlsx. The widened EndDate still falls on the chosen day, so the
            // file name shows that day and not the next one.
            string startDatePart = $"_{(IsCultureTr() ? filters.StartDate.ToString("dd.MM.yyyy") : filters.StartDate.ToString("MM.dd.yyyy"))}";
            string endDatePart = $" - {(IsCultureTr() ? filters.EndDate.ToString("dd.MM.yyyy") : filters.EndDate.ToString("MM.dd.yyyy"))}_";
            string titlePart = $"{_globalService.GetResourceByResourceKey("web.report.FuelConsumptionRate")}.xlsx";
            string fileName = $"{warehousePart}{startDatePart}{endDatePart}{titlePart}";
            // The content type is the standard MIME type for .xlsx workbooks. Passing a file name
            // makes the browser save the response as an attachment.
            return File(memoryStream, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fileName);
        }


        /// <summary>
        /// Builds the vehicle advance payment workbook from
        /// ReportView_TransportVehicleAdvancePaymentList using the same flow as the fuel export,
        /// minus the column removal.
        /// </summary>
        [Authorize]
        [HttpPost]
        public IActionResult TransportVehicleAdvancePaymentExcelExport(TransportVehicleAdvancePaymentFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("TransportVehicleAdvancePayment", User))
            {
                return Redirect("/Auth/PermissionDenied");
            }

            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            TransportVehicleAdvancePaymentReportModel model = new TransportVehicleAdvancePaymentReportModel();

            // A percentage of 0, including one missing from the post, becomes 15 before the filter
            // is converted into parameters. This means an explicit 0 can never reach the
            // procedure.
            if (filters.AdvancePaymentPercentage == 0)
            {
                filters.AdvancePaymentPercentage = 15;
            }

            filters.EndDate = filters.EndDate.AddDays(1).AddSeconds(-1);
                  
            model.Filters = filters;
            Dictionary<string, object> parameters = Converters.ConvertFilter(filters);
            parameters.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));


            DataTable dt = DatabaseHelper.ListFromStoredProcedure("ReportView_TransportVehicleAdvancePaymentList", parameters);
            model.Records = Converters.ConvertDataTableToArray<TransportVehicleAdvancePaymentListModel>(dt);


            // There are 15 positional headers. Column 1 is the expense date, and columns 11 to 13
            // are the clearance amount, the clearance VAT and the advance amount.
            var header = new string[]
            {
                _globalService.GetResourceByResourceKey("Web.Expenses.Fields.ExpenseDate"),
                _globalService.GetResourceByResourceKey("Web.Users.Fields.DistrictName"),
                _globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse"),
                _globalService.GetResourceByResourceKey("Web.Trailers.Fields.PlateNumber"),
                _globalService.GetResourceByResourceKey("Web.TransportVehicles.Fields.TransportVehicleType"),
                _globalService.GetResourceByResourceKey("Web.FuelConsumptionRate.Fields.Category"),
                _globalService.GetResourceByResourceKey("web.report.contract.type"),
                _globalService.GetResourceByResourceKey("pdftransportorder.carriercompany"),
                _globalService.GetResourceByResourceKey("web.transportvehicles.fields.vehiclelicenseownername"),
                _globalService.GetResourceByResourceKey("web.report.Accounting.Account.Code"),
                _globalService.GetResourceByResourceKey("web.report.Clearence.Amount"),
                _globalService.GetResourceByResourceKey("web.report.Clearance.VAT"),
                _globalService.GetResourceByResourceKey("web.report.Advance.Amount"),
                _globalService.GetResourceByResourceKey("Web.Banks.Accounts.Fields.BankAccountIban"),
                _globalService.GetResourceByResourceKey("Web.Banks.Fields.BankName")
            };


            // Adding dt to a new DataSet throws if the table already belongs to another DataSet.
            // ds.Tables[0] is the same dt instance.
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            MemoryStream memoryStream = new MemoryStream();
            using (ExcelPackage excelPackage = new ExcelPackage(memoryStream))
            {
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.Add(_globalService.GetResourceByResourceKey("web.report.TransportVehicleAdvancePayment"));
                worksheet.Cells.LoadFromDataTable(ds.Tables[0], true, TableStyles.None);
                worksheet.Column(1).Style.Numberformat.Format = IsCultureTr() ? "dd.MM.yyyy" : "MM.dd.yyyy";
                worksheet.Column(11).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(12).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(13).Style.Numberformat.Format = "#,##0.00";
                // Unlike the fuel export, widths here are fitted only once, between 28 and 50,
                // before the headers are replaced. Widths therefore follow the raw column names
                // and the data.
                worksheet.Cells.AutoFitColumns(28, 50);

                for (int i = 0; i < header.Length; i++)
                {
                    worksheet.Cells[1, i + 1].Value = header[i];
                    worksheet.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                    worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    worksheet.Cells[1, i + 1].AutoFilter = true;
                }
                worksheet.Cells[worksheet.Cells.Address].AutoFilter = true;
                excelPackage.Save();
            }

            memoryStream.Position = 0;

            // The file name is built the same way as in the fuel export: single warehouse or the
            // localized text, then the culture-formatted range, then the report title.
            string warehousePart = $"{_globalService.GetResourceByResourceKey("web.report.Selected.Warehouses")}";
            if (filters.Warehouse.Length == 1)
            {
                warehousePart = filters.Warehouse[0];
            }
            string startDatePart = $"_{(IsCultureTr() ? filters.StartDate.ToString("dd.MM.yyyy") : filters.StartDate.ToString("MM.dd.yyyy"))}";
            string endDatePart = $" - {(IsCultureTr() ? filters.EndDate.ToString("dd.MM.yyyy") : filters.EndDate.ToString("MM.dd.yyyy"))}_";
            string titlePart = $"{_globalService.GetResourceByResourceKey("web.report.TransportVehicleAdvancePayment")}.xlsx";
            string fileName = $"{warehousePart}{startDatePart}{endDatePart}{titlePart}";
            return File(memoryStream, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fileName);
        }

        /// <summary>
        /// Builds the clearance result workbook from ReportView_ClearanceResultList. Unlike the
        /// other exports, the header row gets no per-cell autofilter flags, only the range
        /// autofilter after the loop.
        /// </summary>
        [Authorize]
        [HttpPost]
        public IActionResult CleranceResultExcelExport(ClearanceResultFilterModel filters)
        {
            if (!AuthHelper.AuthorizeReport("ClearanceResult", User))
            {
                return Redirect("/Auth/PermissionDenied");
            }

            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));
            ClearanceResultReportModel model = new ClearanceResultReportModel();

            filters.EndDate = filters.EndDate.AddDays(1).AddSeconds(-1);

            // model.Filters must be set here, because the header array below reads StartDate
            // through model.Filters.
            model.Filters = filters;
            Dictionary<string, object> parameters = Converters.ConvertFilter(filters);
            parameters.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));


            DataTable dt = DatabaseHelper.ListFromStoredProcedure("ReportView_ClearanceResultList", parameters);
            model.Records = Converters.ConvertDataTableToArray<ClearanceResultListModel>(dt).ToList();

            // There are 16 positional headers. Entries 12 and 13 are prefixed with the year before
            // the start date, so a start date in year Y gives labels beginning with Y-1.
            string[] header = new[] 
            {
                _globalService.GetResourceByResourceKey("web.report.Progress.Payment.Start"),
                _globalService.GetResourceByResourceKey("web.report.Progress.Payment.End"),
                _globalService.GetResourceByResourceKey("Web.FuelConsumptionRate.Fields.Customer"),
                _globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse"),
                _globalService.GetResourceByResourceKey("web.report.Fuel.Total"),
                _globalService.GetResourceByResourceKey("web.report.Progress.Payment.Total"),
                _globalService.GetResourceByResourceKey("web.report.Cost.Fuel.Progress.Payment"),
                _globalService.GetResourceByResourceKey("web.report.Profit.Clearance"),
                _globalService.GetResourceByResourceKey("web.report.Result.Profit.Cost"),
                _globalService.GetResourceByResourceKey("web.report.Distribution"), // dağıtım
                _globalService.GetResourceByResourceKey("web.report.Result.Profit"),// Sonuç kar
                model.Filters.StartDate.AddYears(-1).ToString("yyyy") + " " + _globalService.GetResourceByResourceKey("web.report.Result.Profit.msg"),
                model.Filters.StartDate.AddYears(-1).ToString("yyyy") + " " + _globalService.GetResourceByResourceKey("web.report.End.of.the.year"),
                _globalService.GetResourceByResourceKey("web.report.Total.KM"),
                _globalService.GetResourceByResourceKey("web.report.Total.Extra.KM"),
                _globalService.GetResourceByResourceKey("web.report.Total.Number.of.Expeditions")
            };

            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            MemoryStream memoryStream = new MemoryStream();
            using (ExcelPackage excelPackage = new ExcelPackage(memoryStream))
            {
                ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets.Add(_globalService.GetResourceByResourceKey("web.report.ClearanceResult"));
                worksheet.Cells.LoadFromDataTable(ds.Tables[0], true, TableStyles.None);
                // Columns 1 and 2 are the progress payment start and end dates, formatted
                // day-first only for Turkish culture.
                worksheet.Column(1).Style.Numberformat.Format = IsCultureTr() ? "dd.MM.yyyy" : "MM.dd.yyyy";
                worksheet.Column(2).Style.Numberformat.Format = IsCultureTr() ? "dd.MM.yyyy" : "MM.dd.yyyy";
                // Columns 5 to 13 are monetary or profit figures, shown with two decimals.
                worksheet.Column(5).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(6).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(7).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(8).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(9).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(10).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(11).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(12).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(13).Style.Numberformat.Format = "#,##0.00";
                // Columns 14 to 16 are total KM, extra KM and expedition counts, shown as whole
                // numbers with thousands separators.
                worksheet.Column(14).Style.Numberformat.Format = "#,##0";
                worksheet.Column(15).Style.Numberformat.Format = "#,##0";
                worksheet.Column(16).Style.Numberformat.Format = "#,##0";
                worksheet.Cells.AutoFitColumns(22, 50);

                for (int i = 0; i < header.Length; i++)
                {
                    worksheet.Cells[1, i + 1].Value = header[i];
                    worksheet.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                    worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                }
                worksheet.Cells[worksheet.Cells.Address].AutoFilter = true;
                excelPackage.Save();
            }

            // Rewinds the stream filled by Save so that File streams the workbook from its first
            // byte.
            memoryStream.Position = 0;

            string warehousePart = $"{_globalService.GetResourceByResourceKey("web.report.Selected.Warehouses")}";
            if (filters.Warehouse.Length == 1)
            {
                warehousePart = filters.Warehouse[0];
            }
            string startDatePart = $"_{(IsCultureTr() ? filters.StartDate.ToString("dd.MM.yyyy") : filters.StartDate.ToString("MM.dd.yyyy"))}";
            string endDatePart = $" - {(IsCultureTr() ? filters.EndDate.ToString("dd.MM.yyyy") : filters.EndDate.ToString("MM.dd.yyyy"))}_";
            string titlePart = $"{_globalService.GetResourceByResourceKey("web.report.ClearanceResult")}.xlsx";
            string fileName = $"{warehousePart}{startDatePart}{endDatePart}{titlePart}";
            return File(memoryStream, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fileName);
        }

        /// <summary>
        /// Initial page load. A fresh filter model has default dates, so GetExpensesData falls back
        /// to the range from one month ago through the end of today.
        /// </summary>
        [Authorize]
        public IActionResult Expenses()
        {
            #region Authorize

            if (!AuthHelper.AuthorizeReport("TransportOrderExpensesReport", User))
            {
                return Redirect("/Auth/PermissionDenied");
            }

            #endregion

            ExpensesReportModel model = GetExpensesData(new ExpensesFilterModel());
            return View(model);
        }

        /// <summary>
        /// The form post runs the same data path as the initial load, but with the submitted
        /// filters.
        /// </summary>
        [Authorize]
        [HttpPost]
        public IActionResult Expenses(ExpensesFilterModel filters)
        {
            #region Authorize

            if (!AuthHelper.AuthorizeReport("TransportOrderExpensesReport", User))
            {
                return Redirect("/Auth/PermissionDenied");
            }

            #endregion


            ExpensesReportModel model = GetExpensesData(filters);
            return View(model);
        }

        /// <summary>
        /// Shared by both Expenses actions. It fills in the date ranges, runs
        /// ReportView_ExpenseList with UserID added, and returns the model for the view.
        /// </summary>
        private ExpensesReportModel GetExpensesData(ExpensesFilterModel filters)
        {
            ExpensesReportModel model = new ExpensesReportModel();

            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));

            // Transport order and expense dates form two independent ranges. An unbound field
            // equals default(DateTime) and is replaced from the server's local clock. A supplied
            // start is cut to midnight, and a supplied end is cut to midnight and then moved to
            // 23:59:59 of that day.
            filters.TransportOrderStartDate = filters.TransportOrderStartDate != default(DateTime) ? filters.TransportOrderStartDate.Date : DateTime.Now.AddMonths(-1).Date;
            filters.TransportOrderEndDate = filters.TransportOrderEndDate != default(DateTime) ? filters.TransportOrderEndDate.Date.AddDays(1).AddSeconds(-1) : DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            // Expense dates get the same treatment. For example, with no end date the end becomes
            // today 23:59:59, and with no start date it becomes midnight one calendar month before
            // today.
            filters.ExpensesStartDate = filters.ExpensesStartDate != default(DateTime) ? filters.ExpensesStartDate.Date : DateTime.Now.AddMonths(-1).Date;
            filters.ExpensesEndDate = filters.ExpensesEndDate != default(DateTime) ? filters.ExpensesEndDate.Date.AddDays(1).AddSeconds(-1) : DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            model.Filters = filters;
            Dictionary<string, object> parameters = Converters.ConvertFilter(filters);
            parameters.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));

            DataTable dt = DatabaseHelper.ListFromStoredProcedure("ReportView_ExpenseList", parameters);
            // Records are converted with ConvertDataTable, while the Excel exports use
            // ConvertDataTableToArray.
            model.Records = Converters.ConvertDataTable<ExpensesListModel>(dt);

            return model;
        }
        /// <summary>
        /// Paged JSON source for the expenses report, called with the same filter fields plus
        /// PageSize and PageNumber. The date defaulting repeats GetExpensesData line for line, so a
        /// change to one must be mirrored in the other.
        /// </summary>
        [Authorize]
        [HttpPost]
        public JsonResult ExpenseData(ExpensesFilterModel filters, int PageSize, int PageNumber)
        {
            #region Authorize

            if (!AuthHelper.AuthorizeReport("TransportOrderExpensesReport", User))
            {
                // A JSON caller gets an empty 403 response instead of a redirect, so a client
                // script can tell a permission failure from data.
                return new JsonResult(null) { StatusCode = StatusCodes.Status403Forbidden };
            }

            #endregion

            filters.UpdateFilters(AuthHelper.GetCurrentUserId(HttpContext.User));

            ExpensesReportModel model = new ExpensesReportModel();

            filters.TransportOrderStartDate = filters.TransportOrderStartDate != default(DateTime) ? filters.TransportOrderStartDate.Date : DateTime.Now.AddMonths(-1).Date;
            filters.TransportOrderEndDate = filters.TransportOrderEndDate != default(DateTime) ? filters.TransportOrderEndDate.Date.AddDays(1).AddSeconds(-1) : DateTime.Now.Date.AddDays(1).AddSeconds(-1);

            filters.ExpensesStartDate = filters.ExpensesStartDate != default(DateTime) ? filters.ExpensesStartDate.Date : DateTime.Now.AddMonths(-1).Date;
            filters.ExpensesEndDate = filters.ExpensesEndDate != default(DateTime) ? filters.ExpensesEndDate.Date.AddDays(1).AddSeconds(-1) : DateTime.Now.Date.AddDays(1).AddSeconds(-1);


            model.Filters = filters;


            Dictionary<string, object> parameters = Converters.ConvertFilter(filters);
            // The paging values are passed to the procedure unchanged, with no range check. These
            // Add calls throw if ConvertFilter already produced keys with the same names.
            parameters.Add("PageSize", PageSize);
            parameters.Add("PageNumber", PageNumber);
            parameters.Add("UserID", AuthHelper.GetCurrentUserId(HttpContext.User));

            DataTable dt = DatabaseHelper.ListFromStoredProcedure("ReportView_ExpenseList", parameters);

            model.Records = Converters.ConvertDataTable<ExpensesListModel>(dt);

            // Only the record list is serialized. The filter values, including the defaulted
            // dates, are not echoed back to the caller.
            return Json(model.Records);
        }
    }
}
