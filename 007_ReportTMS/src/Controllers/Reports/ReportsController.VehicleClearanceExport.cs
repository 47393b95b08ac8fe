/*
 * Builds an Excel workbook of vehicle clearance records for the current user's filters and returns
 * it as a download. The action checks report permission, widens the end date to cover its whole
 * day, runs a stored procedure and maps its rows into list models. Records are grouped by
 * clearance, vehicle, plate, account and transport count, and each group becomes one sheet row.
 * Each formula parameter name adds a column pair for a destination name and a calculated value.
 * The procedure's raw DataTable supplies the export schema, so its column order decides where
 * captions, number formats and decimal conversions land.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ReportTMS.Helpers;
using ReportTMS.Models.Reports;

namespace ReportTMS.Controllers.Reports
{
    public partial class ReportsController : BaseController
    {
        #region Transport Vehicle Clearance Excel Export

        /// <summary>
        /// Returns a redirect instead of a file when the report permission check fails; otherwise
        /// it streams an .xlsx whose name carries the warehouse selection and the date range.
        /// </summary>
        [Authorize, HttpPost]
        public IActionResult VehicleClearanceExcelExport(TransportVehicleClearanceFilterModel filters)
        {
            // The permission check runs before any filter or database work, so a denied user
            // triggers no query.
            if (!AuthHelper.AuthorizeReport("VehicleClearance", this.HttpContext.User))
                return Redirect("/Auth/PermissionDenied");

            // Runs before the date change and before the filters are turned into query parameters,
            // so anything it sets on filters reaches the stored procedure.
            filters.UpdateFilters(AuthHelper.GetCurrentUserId(this.HttpContext.User));
            TransportVehicleClearanceReportModel model = new TransportVehicleClearanceReportModel();

            // Moving EndDate to the last second of its day makes the whole end day part of the
            // range. If EndDate arrives at midnight of day D, it becomes D 23:59:59. The change also
            // reaches model.Filters and the file name built at the end of the method.
            filters.EndDate = filters.EndDate.AddDays(1);
            filters.EndDate = filters.EndDate.AddSeconds(-1);

            model.Filters = filters;

            
            // Dictionary.Add throws on a duplicate key, so the converted filter dictionary must
            // not already hold a UserID entry.
            Dictionary<string, object> query_params = Converters.ConvertFilter(filters);

            query_params.Add("UserID", AuthHelper.GetCurrentUserId(this.HttpContext.User));
            // The raw DataTable is kept after conversion because its schema, extended with formula
            // columns, later becomes the export table.
            var result = DatabaseHelper.ListFromStoredProcedure("ReportView_TransportVehicleClearanceList", query_params);
            model.Records = Converters.ConvertDataTable<TransportVehicleClearanceListModel>(result);           
            List<FormulaListModel> clearanceGroups = new List<FormulaListModel>();

            // One group forms for each distinct combination of the five key values, and
            // formulaList holds every record of that group. For example, three records with the
            // same clearance, vehicle, plate, account and count but different formula parameters
            // give one group with three records. Distinct uses the record type's equality.
            clearanceGroups = model.Records.GroupBy(r => new { r.TransportVehicleClearanceId, r.TotalTransportCount, r.PlateNumber, r.ClearanceAccount, r.TransportVehicleId }).Select(r => new FormulaListModel()
            {
                TransportVehicleClearanceId = r.Key.TransportVehicleClearanceId,
                TotalTransportCount = r.Key.TotalTransportCount,
                PlateNumber = r.Key.PlateNumber,
                TransportVehicleId = r.Key.TransportVehicleId,
                formulaList = r.Select(u => u).Distinct().ToList(),
                ClearanceAccount = r.Key.ClearanceAccount
            }).Distinct().ToList();

            // Header captions in display order, 27 in all. The header loop assigns them by
            // position, so caption n labels column n of the export table whatever that column
            // holds.
            string[] columns ={ _globalService.GetResourceByResourceKey("web.report.Progress.Payment.Status"), _globalService.GetResourceByResourceKey("Web.CurrentAccount.Fields.StartDate"), _globalService.GetResourceByResourceKey("Web.CurrentAccount.Fields.EndDate"),_globalService.GetResourceByResourceKey("Web.CurrentAccount.Fields.Name"),
                _globalService.GetResourceByResourceKey("web.report.contract.type"),_globalService.GetResourceByResourceKey("Web.Users.ActivityLog.Fields.ClientName"), _globalService.GetResourceByResourceKey("web.report.License.Ownership.Vehicle"), _globalService.GetResourceByResourceKey("web.report.Current.Warehouse.Vehicle"), _globalService.GetResourceByResourceKey("Web.Users.Fields.DistrictName"),_globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse"),
                _globalService.GetResourceByResourceKey("Web.TransportVehicles.Fields.TransportVehicleType"), _globalService.GetResourceByResourceKey("Web.FuelConsumptionRate.Fields.Category"), _globalService.GetResourceByResourceKey("Web.FuelConsumptionRate.Fields.VehiclePlate"), _globalService.GetResourceByResourceKey("Web.TransportVehicleWage.Fields.Wage"),_globalService.GetResourceByResourceKey("Web.BonusAmount.Units.NumberOfService"),
               _globalService.GetResourceByResourceKey("web.report.Fuel.Required"),_globalService.GetResourceByResourceKey("web.report.Fuel.Received.Total"),_globalService.GetResourceByResourceKey("web.report.Fuel.Difference.Taken"),_globalService.GetResourceByResourceKey("web.report.Fuel.Received.Calculated.Tank"),_globalService.GetResourceByResourceKey("web.report.Fuel.Received.Calculated.Tank.Farthest.KM"),_globalService.GetResourceByResourceKey("web.report.Clearence.Amount"),
               _globalService.GetResourceByResourceKey("web.report.expense"),_globalService.GetResourceByResourceKey("Web.TransportVehicleClearanceBalance.Fields.TotalActualKM"), _globalService.GetResourceByResourceKey("Web.TransportVehicleClearanceBalance.Fields.TotalExtraKM"),_globalService.GetResourceByResourceKey("Web.TransportVehicleClearanceBalance.Fields.FuelUnitPrice"),_globalService.GetResourceByResourceKey("Web.TransportVehicleClearanceBalance.Fields.MaxConsumptionRate"),_globalService.GetResourceByResourceKey("Web.TransportVehicleClearanceBalance.Fields.NonWorkingDaysCount")
            };

            DataTable exportTable = new DataTable();
            // With no records, exportTable stays an empty table with no columns, and the sheet is
            // written without headers or rows.
            if (model.Records != null && model.Records.Count > 0)
            {
                // Flattens all groups' records into one list with duplicates removed by Contains
                // (the record type's equality). The list is used only to learn which formula
                // columns the table needs.
                List<List<TransportVehicleClearanceListModel>> distinctFormulaList = clearanceGroups.Select(x => x.formulaList).ToList();
                List<TransportVehicleClearanceListModel> distinctRecords = new List<TransportVehicleClearanceListModel>();

                foreach (var formulaList in distinctFormulaList)
                {
                    foreach (var row in formulaList)
                    {
                        if (!distinctRecords.Contains(row))
                        {
                            distinctRecords.Add(row);
                        }
                    }
                }
                // For each formula parameter name, two columns are added in this order: "name
                // (CAPTION)" for the destination and then "name" for the calculated value. CAPTION
                // is the upper-cased IsWarehouse resource. Parameters A and B give "A (CAPTION)",
                // "A", "B (CAPTION)", "B". Columns added by name alone are string columns, which
                // is why values are parsed back to decimal later.
                foreach (var item in distinctRecords.Where(x => x.FormulaParameterName != null))
                {
                    if (!result.Columns.Contains(item.FormulaParameterName + " (" + _globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse").ToUpper() + ")"))
                    {
                        result.Columns.Add(item.FormulaParameterName + " (" + _globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse").ToUpper() + ")");
                    }
                    if (!result.Columns.Contains(item.FormulaParameterName))
                    {
                        result.Columns.Add(item.FormulaParameterName);
                    }

                }
                // Clone copies the columns, including the added formula pairs, but no rows, so
                // exportTable starts empty.
                exportTable = result.Clone();

                // These hold the previous group's key. A group equal to it on all five values is
                // skipped. For the first group, the starting values 0 and empty strings act as
                // that previous key.
                int transportVehicleClearanceId = 0;
                int totalCount = 0;
                string platenumber = "";
                string clearanceAccount = "";
                int transportVehicleId = 0;

                List<TransportVehicleClearanceListModel> addedRecords = new List<TransportVehicleClearanceListModel>();
                foreach (var item in clearanceGroups)
                {
                    if (transportVehicleClearanceId != item.TransportVehicleClearanceId || platenumber != item.PlateNumber || clearanceAccount != item.ClearanceAccount || totalCount != item.TotalTransportCount || transportVehicleId != item.TransportVehicleId)
                    {
                        transportVehicleClearanceId = item.TransportVehicleClearanceId;
                        platenumber = item.PlateNumber;
                        clearanceAccount = item.ClearanceAccount;
                        totalCount = item.TotalTransportCount;
                        transportVehicleId = item.TransportVehicleId;

                        // Fields shared by the whole group are read from its first record. First()
                        // cannot fail here because a GroupBy group is never empty.
                        DataRow row = exportTable.NewRow();
                        row["ApprovedName"] = item.formulaList.Select(x => x.ApprovedName).First().ToString();
                        // Dates are stored as text, day-first when IsCultureTr() is true and
                        // month-first otherwise.
                        row["FromDate"] = IsCultureTr()? item.formulaList.Select(x => x.FromDate).First().ToString("dd.MM.yyyy") : item.formulaList.Select(x => x.FromDate).First().ToString("MM.dd.yyyy");
                        row["ToDate"] = IsCultureTr() ? item.formulaList.Select(x => x.ToDate).First().ToString("dd.MM.yyyy") : item.formulaList.Select(x => x.ToDate).First().ToString("MM.dd.yyyy");
                        row["ClearanceAccount"] = item.formulaList.Select(x => x.ClearanceAccount).First().ToString();
                        row["VehicleOwnership"] = item.formulaList.Select(x => x.VehicleOwnership).First().ToString();
                        row["Company"] = item.formulaList.Select(x => x.Company).First().ToString();
                        // Only this field and CurrentWarehouse fall back to an empty string when
                        // the first record's value is null.
                        row["LicenseOwnerName"] = item.formulaList.Select(x => x.LicenseOwnerName).FirstOrDefault() != null ? item.formulaList.Select(x => x.LicenseOwnerName).First().ToString() : "";
                        row["CurrentWarehouse"] = item.formulaList.Select(x => x.CurrentWarehouse).FirstOrDefault() != null ? item.formulaList.Select(x => x.CurrentWarehouse).First().ToString() : "";
                        row["Region"] = item.formulaList.Select(x => x.Region).First().ToString();
                        // The warehouse name gets one of two fixed suffixes, chosen by whether the
                        // first record's IsRegisteredWarehouse is true.
                        row["Warehouse"] = item.formulaList.Select(x => x.IsRegisteredWarehouse).First() == true ? item.formulaList.Select(x => x.Warehouse + " (Cari Depo)").First().ToString() : item.formulaList.Select(x => x.Warehouse + " (Yetkili Depo)").First().ToString();
                        row["VehicleType"] = item.formulaList.Select(x => x.VehicleType).First().ToString();
                        row["VehicleCategory"] = item.formulaList.Select(x => x.VehicleCategory).First().ToString();
                        row["PlateNumber"] = item.formulaList.Select(x => x.PlateNumber).First().ToString();
                        row["Salary"] = item.formulaList.Select(x => x.Salary).First().ToString();
                        row["TotalTransportCount"] = item.formulaList.Select(x => x.TotalTransportCount).First().ToString();
                        row["TotalFuelNeed"] = item.formulaList.Select(x => x.TotalFuelNeed).First().ToString();
                        row["TotalFuelPurchased"] = item.formulaList.Select(x => x.TotalFuelPurchased).First().ToString();
                        row["TotalFuelDifference"] = item.formulaList.Select(x => x.TotalFuelDifference).First().ToString();
                        row["SelectedFuelPurchased"] = item.formulaList.Select(x => x.SelectedFuelPurchased).First().ToString();
                        row["SelectedFuelPurchasedFurthestKm"] = item.formulaList.Select(x => x.SelectedFuelPurchasedFurthestKm).First().ToString();
                        row["TotalClearanceAmount"] = item.formulaList.Select(x => x.TotalClearanceAmount).First().ToString();
                        row["Expenses"] = item.formulaList.Select(x => x.Expenses).First().ToString();

                        row["TotalActualKM"] = item.formulaList.Select(x => x.TotalActualKM).First().ToString();
                        row["TotalExtraKM"] = item.formulaList.Select(x => x.TotalExtraKM).First().ToString();
                        row["FuelUnitPrice"] = item.formulaList.Select(x => x.FuelUnitPrice).First().ToString();
                        row["MaxConsumptionRate"] = item.formulaList.Select(x => x.MaxConsumptionRate).First().ToString();
                        row["NonWorkingDaysCount"] = item.formulaList.Select(x => x.NonWorkingDaysCount).First().ToString();
                        // Cleared per group so that duplicate checks apply only inside the current
                        // group.
                        addedRecords.Clear();

                        // Sorting puts records with IsRegisteredWarehouse false first. If two
                        // records fill the same parameter columns, the later one wins, so a
                        // registered-warehouse record overwrites the other's destination and
                        // value.
                        foreach (TransportVehicleClearanceListModel record in item.formulaList.OrderBy(a => a.IsRegisteredWarehouse).ToList())
                        {
                            if (record != null && record.FormulaParameterName != null)
                            {                                
                                // addedRecords is reused for every group and cleared above. It skips a
                                // record that appears twice within one group.
                                if (!addedRecords.Contains(record))
                                {
                                    addedRecords.Add(record);

                                    // Columns for every parameter name were added before the
                                    // clone, so these checks find the columns for any record from
                                    // the groups.
                                    if (exportTable.Columns.Contains(record.FormulaParameterName + " (" + _globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse").ToUpper() + ")"))
                                    {
                                        row[record.FormulaParameterName + " (" + _globalService.GetResourceByResourceKey("Web.TransportDestinationTypes.Fields.IsWarehouse").ToUpper() + ")"] = record.DestinationName.ToString();
                                    }
                                    if (exportTable.Columns.Contains(record.FormulaParameterName))
                                    {
                                        row[record.FormulaParameterName] = record.CalculatedValue.ToString();
                                    }
                                }
                            }
                        }
                        exportTable.Rows.Add(row);
                    }
                }                             
            }
            
            // Helper columns from the procedure's result are dropped after the rows are filled.
            // Removing them shifts later columns left, and the fixed positions used below count
            // from the table after this step.
            string[] columnsDelete = { "TransportVehicleClearanceId", "IsRegisteredWarehouse", "FormulaParameterId", "FormulaParameterName", "CalculatedValue", "DestinationName" };
            foreach (var item in columnsDelete)
            {
                if (exportTable.Columns.Contains(item))
                {
                    exportTable.Columns.Remove(item);
                }
            }

            DataSet ds = new DataSet();

            ds.Tables.Add(exportTable);

            // The stream is not disposed here because it is handed to File(...) at the end.
            // ExcelPackage only writes into it on Save.
            MemoryStream ms = new MemoryStream();
            using (ExcelPackage package = new ExcelPackage(ms))
            {
                ExcelWorksheet worksheet = package.Workbook.Worksheets.Add(_globalService.GetResourceByResourceKey("web.report.VehicleClearance"));
                // Writes the DataTable's column names into row 1 and the data from row 2. The
                // header loop below then overwrites row 1.
                worksheet.Cells.LoadFromDataTable(ds.Tables[0], true);
                // Formats are applied by 1-based column position. They fit only if the export
                // table's first columns follow the caption order.
                worksheet.Column(2).Style.Numberformat.Format = IsCultureTr() ? "dd.MM.yyyy" : "MM.dd.yyyy";
                worksheet.Column(3).Style.Numberformat.Format = IsCultureTr() ? "dd.MM.yyyy" : "MM.dd.yyyy";
                worksheet.Column(14).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(15).Style.Numberformat.Format = "#,##0";
                worksheet.Column(16).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(17).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(18).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(19).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(20).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(21).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(22).Style.Numberformat.Format = "#,##0";
                worksheet.Column(23).Style.Numberformat.Format = "#,##0";
                worksheet.Column(24).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(25).Style.Numberformat.Format = "#,##0.00";
                worksheet.Column(26).Style.Numberformat.Format = "#,##0";

                // i is the sheet row: row 1 holds headers, so data row m goes to sheet row m + 2.
                var i = 2;
                for (int m = 0; m < ds.Tables[0].Rows.Count; m++)
                {
                    // Index 27 is the first column past the 27 captioned ones. With exactly 27
                    // columns before the formula pairs, index 27 is the first destination column
                    // and 28 its value. The even-index test therefore picks value columns: m = 0,
                    // column 28 writes the cell at row 2, column 29.
                    for (int column = 27; column < ds.Tables[0].Columns.Count; column++)
                    {
                        // Empty value cells are left as loaded instead of being turned into 0.
                        if (column % 2 == 0 && !string.IsNullOrEmpty(ds.Tables[0].Rows[m][column].ToString()))
                        {
                            decimal cellValue;
                            // If parsing fails, cellValue stays 0 and the cell shows 0.00.
                            decimal.TryParse(ds.Tables[0].Rows[m][column].ToString(), out cellValue);

                            // Replaces the string loaded from the string-typed formula column with
                            // a decimal, so the number format applies.
                            worksheet.Cells[i, column + 1].Value = cellValue;
                            worksheet.Cells[i, column + 1].Style.Numberformat.Format = "#,##0.00";
                        }
                    }
                    i++;
                }
                
                // Fits column widths between 22 and 50. This runs before the captions are written,
                // so widths follow the data and the DataTable column names, not the captions.
                worksheet.Cells.AutoFitColumns(22, 50);

                for (int column = 0; column < ds.Tables[0].Columns.Count; column++)
                {
                    // Columns past the caption list are the formula columns; they are labelled
                    // from the DataColumn at that position.
                    if (column < columns.Length)
                    {
                        worksheet.Cells[1, column + 1].Value = columns[column];
                    }
                    else
                    {
                        worksheet.Cells[1, column + 1].Value = ds.Tables[0].Columns[column];
                    }
                    // Every header cell gets the same solid fill colour and bold font, including
                    // the formula columns.
                    worksheet.Cells[1, column + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[1, column + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                    worksheet.Cells[1, column + 1].Style.Font.Bold = true;
                }
                // Turns on filter drop-downs over the worksheet's cell range, headers included.
                worksheet.Cells[worksheet.Cells.Address].AutoFilter = true;

                package.Save();
            }
            // Rewinds the stream after Save has written to it, so the response reads the workbook
            // from the start.
            ms.Position = 0;
            string warehouseName = _globalService.GetResourceByResourceKey("web.report.Selected.Warehouses");
            // A single selected warehouse names the file. With none or several, a generic resource
            // caption is used instead.
            if (filters.Warehouse.Length == 1)
            {
                warehouseName = filters.Warehouse[0];
            }
            // EndDate here is the adjusted value, which is still on the chosen end day, so only
            // the date part shows. The date order follows IsCultureTr() just as the sheet does.
            string filename = warehouseName + "_" + (IsCultureTr() ? filters.StartDate.ToString("dd.MM.yyyy") : filters.StartDate.ToString("MM.dd.yyyy")) + " - " + (IsCultureTr() ? filters.EndDate.ToString("dd.MM.yyyy") : filters.EndDate.ToString("MM.dd.yyyy")) + "_" + _globalService.GetResourceByResourceKey("web.report.VehicleClearance") + ".xlsx";
            return File(ms, @"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", filename);
        }
        #endregion Transport Vehicle Clearance Excel Export

    }
}
