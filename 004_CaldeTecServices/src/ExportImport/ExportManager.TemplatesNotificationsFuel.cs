/*
 * Builds Excel workbooks in memory with EPPlus and returns them as byte arrays, either as blank
 * import templates or as exports of UETDS notifications and fuel records. Every method follows one
 * sequence: open a MemoryStream, wrap it in an ExcelPackage, write localized headers into row 1
 * with a solid light-blue fill and bold font, fill data from row 2, save, then copy the stream
 * out. The template methods leave their first sheet empty below the header and add sheets listing
 * the values a user can choose from, read from the vehicle type, vehicle category and expense type
 * services. The export methods take an already loaded list and write one row per item, turning
 * numbers and dates into text. Header and sheet texts come from _localizationService, so they
 * change with the current language.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Fuel;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations;
using CaldeTec.Services.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CaldeTec.Services.ExportImport
{
    public partial class ExportManager : IExportManager
    {
        /// <summary>
        /// Builds the standard expense import template: a header-only input sheet followed by three
        /// reference sheets holding vehicle type descriptions, vehicle category descriptions, and
        /// expense type ids with their names.
        /// </summary>
        public byte[] ExportStandartExpenseTemplateToXlsx()
        {
            // Eight column titles for the input sheet; the seventh uses the same resource key as
            // the first column of the expense reference sheet, so the item code column here
            // carries the same title as the column where expense type Ids are listed.
            var headers = new string[] { _localizationService.GetResource("Web.Bonus.Fields.StartDate"), _localizationService.GetResource("Web.Bonus.Fields.EndDate"), _localizationService.GetResource("Web.TransportOrders.Fields.AuthorizedDestinationName"), _localizationService.GetResource("Web.TransportDestinations.Fields.SearchCustomerLocationCode"), _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"), _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory"), _localizationService.GetResource("web.Expenditure.Item.Code"), _localizationService.GetResource("web.Spend.Amount") };
            // A single options title shared by the vehicle type and vehicle category sheets, each
            // of which lists one value per row beneath it in column A.
            var headers2 = new string[] { _localizationService.GetResource("web.common.options") };
            // Two titles for the expense reference sheet: the Id column first, then the expense
            // type name.
            var headers3 = new string[] { _localizationService.GetResource("web.Expenditure.Item.Code"), _localizationService.GetResource("Web.TransportOrders.StandartExpense.Fields.ExpenseType") };


            //şablon için listeyi Excele Aktarma
            using (var stream = new MemoryStream())
            {
                // The package writes into stream only through Save; the bytes are read with
                // ToArray after this block ends, while the stream itself is still open.
                using (var xlPackage = new ExcelPackage(stream))
                {
                    // Sheet names come from localized resources, and EPPlus throws when a name
                    // already exists in the workbook, so the four sheet resources must resolve to
                    // different texts.
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.Standard.Expenditures"));
                    // EPPlus cells are 1-based, so header i goes to column i + 1; with eight
                    // headers row 1 spans columns A to H.
                    for (int i = 0; i < headers.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = headers[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    // Dimension is null on an empty sheet; it is read only after the header loop
                    // has filled row 1, so here it is A1:H1 and the widths fit the header texts.
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();

                    var worksheet2 = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription"));
                    for (int i = 0; i < headers2.Length; i++)
                    {
                        worksheet2.Cells[1, i + 1].Value = headers2[i];
                        worksheet2.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet2.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet2.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    worksheet2.Cells[worksheet.Dimension.Address].AutoFitColumns();

                    // Distinct drops repeated descriptions, keeping the order of first occurrence,
                    // so two vehicle types with the same description give one option row.
                    var transportVehicleTypeList = _transportVehicleTypeService.GetAllTransportVehicleTypes().Select(x => x.VehicleTypeDescription).Distinct().ToList();
                    // An empty list leaves the sheet with only its header row.
                    if (transportVehicleTypeList != null && transportVehicleTypeList.Count > 0)
                    {
                        for (int i = 0; i < transportVehicleTypeList.Count; i++)
                        {
                            // Row 1 holds the header, so list item i lands in row i + 2: three
                            // types fill A2, A3 and A4.
                            worksheet2.Cells[i + 2, 1].Value = transportVehicleTypeList[i];
                        }
                    }

                    var worksheet3 = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleCategory"));
                    for (int i = 0; i < headers2.Length; i++)
                    {
                        worksheet3.Cells[1, i + 1].Value = headers2[i];
                        worksheet3.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet3.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet3.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    worksheet3.Cells[worksheet.Dimension.Address].AutoFitColumns();

                    // Categories are listed by description only, without their codes, and
                    // deduplicated the same way as the vehicle types.
                    var vehicleCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().Select(x => x.CategoryDescription).Distinct().ToList();
                    if (vehicleCategories != null && vehicleCategories.Count > 0)
                    {
                        for (int i = 0; i < vehicleCategories.Count; i++)
                        {
                            worksheet3.Cells[i + 2, 1].Value = vehicleCategories[i];
                        }
                    }

                    // The expense sheet has two columns: the Id under the item code title and the
                    // expense type name beside it.
                    var worksheet4 = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.Expenditure.Items"));
                    for (int i = 0; i < headers3.Length; i++)
                    {
                        worksheet4.Cells[1, i + 1].Value = headers3[i];
                        worksheet4.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet4.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet4.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    worksheet4.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    // Unlike the vehicle lists, expense types are not deduplicated, so every
                    // returned record gets its own row, even when two share a name.
                    var expenses = _expenseTypeService.GetExpenseTypes()
                        .ToList();

                    if (expenses != null && expenses.Count > 0)
                    {
                        for (int i = 0; i < expenses.Count; i++)
                        {
                            // Same placement rule as the option sheets: the first expense type
                            // goes to A2 and B2, the second to A3 and B3.
                            worksheet4.Cells[i + 2, 1].Value = expenses[i].Id;
                            worksheet4.Cells[i + 2, 2].Value = expenses[i].ExpenseTypeName;
                        }
                    }
                    // Save must run before the package block closes, since the array returned
                    // below is whatever Save wrote into stream.
                    xlPackage.Save();
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Builds the customer rate card import template: a header-only price sheet with eleven
        /// columns plus the same vehicle type and vehicle category option sheets as the expense
        /// template, without an expense sheet.
        /// </summary>
        public byte[] ExportCustomerRateCardTemplateToXlsx()
        {
            // The vehicle type title is the localized description text with " *" appended; the
            // other ten titles are plain resources, covering the date range, warehouse, location
            // code, expedition type, distance, category, price and the lower and upper km range
            // values.
            var headers = new string[] { _localizationService.GetResource("Web.CurrentAccount.Fields.StartDate"), _localizationService.GetResource("Web.CurrentAccount.Fields.EndDate"), _localizationService.GetResource("web.warehouse.name"), _localizationService.GetResource("Web.TransportDestinations.Fields.SearchCustomerLocationCode"), _localizationService.GetResource("web.expedition.type"), _localizationService.GetResource("Web.TransportDestinations.Distances.Fields.DistanceAmount"), _localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription") + " *", _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory"), _localizationService.GetResource("web.common.price"), _localizationService.GetResource("web.km.range.lower.value"), _localizationService.GetResource("web.km.range.upper.value") };
            var headers2 = new string[] { _localizationService.GetResource("web.common.options") };

            //şablon için listeyi Excele Aktarma
            using (var stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    // Eleven headers fill A1:K1 on this sheet, which stays empty below row 1 for
                    // the user to fill in.
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.Customer.Prices"));
                    for (int i = 0; i < headers.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = headers[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();

                    var worksheet2 = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription"));
                    for (int i = 0; i < headers2.Length; i++)
                    {
                        worksheet2.Cells[1, i + 1].Value = headers2[i];
                        worksheet2.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet2.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet2.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    worksheet2.Cells[worksheet.Dimension.Address].AutoFitColumns();

                    // Vehicle type options are collected exactly as in the expense template:
                    // distinct descriptions, one per row from row 2.
                    var transportVehicleTypeList = _transportVehicleTypeService.GetAllTransportVehicleTypes().Select(x => x.VehicleTypeDescription).Distinct().ToList();
                    if (transportVehicleTypeList != null && transportVehicleTypeList.Count > 0)
                    {
                        for (int i = 0; i < transportVehicleTypeList.Count; i++)
                        {
                            worksheet2.Cells[i + 2, 1].Value = transportVehicleTypeList[i];
                        }
                    }

                    var worksheet3 = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleCategory"));
                    for (int i = 0; i < headers2.Length; i++)
                    {
                        worksheet3.Cells[1, i + 1].Value = headers2[i];
                        worksheet3.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet3.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet3.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    worksheet3.Cells[worksheet.Dimension.Address].AutoFitColumns();

                    // Categories again appear by description only, deduplicated, one per row from
                    // row 2; an empty list writes nothing below the header.
                    var vehicleCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().Select(x => x.CategoryDescription).Distinct().ToList();
                    if (vehicleCategories != null && vehicleCategories.Count > 0)
                    {
                        for (int i = 0; i < vehicleCategories.Count; i++)
                        {
                            worksheet3.Cells[i + 2, 1].Value = vehicleCategories[i];
                        }
                    }
                    xlPackage.Save();
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Exports UETDS transport notifications as six columns, one row per list element in the
        /// order given; an empty list yields a sheet with only the header row.
        /// </summary>
        public byte[] ExportUETDSTransportNotificationsToXlsx(List<UETDSTransportNotification> uetdsTransportNotifications)
        {
            var headers = new string[] { _localizationService.GetResource("Web.UETDSTransportNotification.Fields.Company"), _localizationService.GetResource("Web.TransportOrders.Vehicles.Routes.Fields.TransportOrder"),
                _localizationService.GetResource("Web.UETDSTransportNotification.Fields.UETDSTransportNotificationStatus"), _localizationService.GetResource("Web.UETDSTransportNotification.Fields.UETDSNotificationResultCode"),
                _localizationService.GetResource("Web.UETDSTransportNotification.Fields.UETDSNotificationResultMessage"), _localizationService.GetResource("web.common.fields.createdon")};



            using (var stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.UETDSTransportNotification"));

                    for (int i = 0; i < headers.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = headers[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }

                    // Data starts at row 2 under the header; col restarts at 1 for each item and
                    // col++ advances one column per value, so the assignment order below must
                    // match the headers array.
                    var row = 2;
                    foreach (var item in uetdsTransportNotifications)
                    {
                        var col = 1;
                        // Company, TransportOrder and UETDSTransportNotificationStatus are
                        // dereferenced without null checks, so each item must arrive with these
                        // related objects loaded; a null one stops the export with a
                        // NullReferenceException.
                        worksheet.Cells[row, col++].Value = item.Company.CompanyName;
                        worksheet.Cells[row, col++].Value = item.TransportOrder.TransportOrderNumber;
                        worksheet.Cells[row, col++].Value = item.UETDSTransportNotificationStatus.StatusName;
                        // Result code and message are copied as they are; a null value leaves the
                        // cell empty.
                        worksheet.Cells[row, col++].Value = item.UETDSNotificationResultCode;
                        worksheet.Cells[row, col++].Value = item.UETDSNotificationResultMessage;
                        // Creation time is written as text in day.month.year hours:minutes form on
                        // a 24-hour clock, so Excel holds it as a string, not as a date value.
                        worksheet.Cells[row, col++].Value = item.CreatedOn.ToString("dd.MM.yyyy HH:mm");
                        row++;
                    }
                    // Autofit runs after the rows are filled, so widths account for the data as
                    // well as the header; with an empty list the range is the header row alone.
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    xlPackage.Save();
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Exports customer fuel prices as five columns per item: company, customer, destination,
        /// price per liter with tax, and creation time.
        /// </summary>
        public byte[] ExportFuelPricesFromCustomersToXlsx(List<FuelPriceFromCustomer> fuelPricesCustomer)
        {
            var headers = new string[] { _localizationService.GetResource("Web.Clients.Subscriptions.Fields.Client"), _localizationService.GetResource("Web.CustomerRateCard.Fields.Customer"),
                _localizationService.GetResource("Web.TransportVehicleClearance.Fields.TransportDestination"), _localizationService.GetResource("Web.FuelPriceFromCustomer.Fields.FuelPricePerLiterWithTax"),
                _localizationService.GetResource("web.common.fields.createdon")};

            using (var stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("web.fuelpricefromcustomer"));

                    for (int i = 0; i < headers.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = headers[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }

                    var row = 2;
                    foreach (var item in fuelPricesCustomer)
                    {
                        var col = 1;
                        // Company and TransportDestination may be null and then give an empty
                        // string; Customer has no such check and must be set on each item.
                        worksheet.Cells[row, col++].Value = item.Company != null ? item.Company.CompanyName : "";
                        worksheet.Cells[row, col++].Value = item.Customer.CustomerName;
                        worksheet.Cells[row, col++].Value = item.TransportDestination != null ? item.TransportDestination.DestinationName : "";
                        // The price is formatted with the Turkish culture, which uses a comma as
                        // decimal separator, so 42.75 becomes "42,75"; the cell holds that text
                        // rather than a number.
                        worksheet.Cells[row, col++].Value = item.FuelPricePerLiterWithTax.ToString(CultureInfo.CreateSpecificCulture("tr-TR")); ;
                        worksheet.Cells[row, col++].Value = item.CreatedOn.ToString("dd.MM.yyyy HH:mm");

                        row++;
                    }
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    xlPackage.Save();
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Exports fuel consumption rates as ten columns; customer, region, product group and
        /// vehicle fall back to empty strings when missing, while vehicle type and category are
        /// required.
        /// </summary>
        public byte[] ExportFuelConsumptionRateToXlsx(List<FuelConsumptionRate> fuelConsumptionRates)
        {
            var headers = new string[] { _localizationService.GetResource("Web.CustomerRateCard.Fields.Customer"), _localizationService.GetResource("Web.FuelConsumptionRate.Fields.RegionName"), _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory"), _localizationService.GetResource("Web.Common.Fields.MaterialProductGroup"), _localizationService.GetResource("Web.FuelConsumptionRate.Fields.VehiclePlate"),
                _localizationService.GetResource("web.fuelconsumptionrates"), _localizationService.GetResource("Web.FuelConsumptionRate.Fields.SecondAxleAdditionalRate"),
                _localizationService.GetResource("Web.FuelConsumptionRate.Fields.ThirdAxleAdditionalRate"), _localizationService.GetResource("web.common.fields.createdon")};

            using (var stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.Fuel.Consumption.Rates"));

                    for (int i = 0; i < headers.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = headers[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }

                    var row = 2;
                    foreach (var item in fuelConsumptionRates)
                    {
                        var col = 1;

                        worksheet.Cells[row, col++].Value = item.Customer != null ? item.Customer.CustomerName : "";
                        worksheet.Cells[row, col++].Value = item.Region != null ? item.Region.Name : "";
                        // TransportVehicleType and TransportVehicleCategory are read without null
                        // checks, so each item needs both loaded.
                        worksheet.Cells[row, col++].Value = item.TransportVehicleType.VehicleTypeDescription;
                        // Code and description share one cell, so code "C1" with description
                        // "Truck" is written as "C1 ( Truck )".
                        worksheet.Cells[row, col++].Value = item.TransportVehicleCategory.CategoryCode + " ( " + item.TransportVehicleCategory.CategoryDescription + " )";
                        worksheet.Cells[row, col++].Value = item.MaterialProductGroup != null ? item.MaterialProductGroup.ProductGroupName : "";
                        worksheet.Cells[row, col++].Value = item.TransportVehicle != null ? item.TransportVehicle.VehiclePlateNumber : "";
                        // Same Turkish formatting as the fuel prices: a rate of 0.35 is written as
                        // the text "0,35".
                        worksheet.Cells[row, col++].Value = item.ConsumptionRate.ToString(CultureInfo.CreateSpecificCulture("tr-TR"));
                        // Both axle rates are nullable: with no value ?. yields null and the cell
                        // stays empty; otherwise the value is formatted like the consumption rate.
                        worksheet.Cells[row, col++].Value = item.SecondAxleAdditionalRate?.ToString(CultureInfo.CreateSpecificCulture("tr-TR")); ;
                        worksheet.Cells[row, col++].Value = item.ThirdAxleAdditionalRate?.ToString(CultureInfo.CreateSpecificCulture("tr-TR")); ;
                        worksheet.Cells[row, col++].Value = item.CreatedOn.ToString("dd.MM.yyyy HH:mm");

                        row++;
                    }
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    xlPackage.Save();
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Exports fuel unit prices as four columns per item: destination, provider, unit price and
        /// price date, with both relations optional.
        /// </summary>
        public byte[] ExportFuelUnitPricesToXlsx(List<FuelUnitPrice> fuelUnitPrices)
        {
            var headers = new string[] { _localizationService.GetResource("Web.TransportVehicleClearance.Fields.TransportDestination"), _localizationService.GetResource("Web.FuelPurchases.Fields.FuelProvider"), _localizationService.GetResource("Web.Fuelunitprice"), _localizationService.GetResource("Web.ContentManagement.Blog.BlogPosts.Fields.StartDate") };

            using (var stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.Fuelunitprices"));

                    for (int i = 0; i < headers.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = headers[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }

                    var row = 2;
                    foreach (var item in fuelUnitPrices)
                    {
                        var col = 1;
                        worksheet.Cells[row, col++].Value = item.TransportDestination != null ? item.TransportDestination.DestinationName : "";
                        worksheet.Cells[row, col++].Value = item.FuelProvider != null ? item.FuelProvider.Name : "";
                        // The unit price uses the Turkish decimal comma, so 38.5 becomes "38,5" as
                        // text.
                        worksheet.Cells[row, col++].Value = item.UnitPrice.ToString(CultureInfo.CreateSpecificCulture("tr-TR"));
                        // Only the date is written, in day.month.year form without a time part,
                        // unlike the creation-time columns of the other exports.
                        worksheet.Cells[row, col++].Value = item.PriceDate.ToString("dd.MM.yyyy");

                        row++;
                    }
                    // Autofit after the rows so widths cover the longest destination and provider
                    // names as well as the headers.
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    xlPackage.Save();
                }
                return stream.ToArray();
            }
        }
    }
}
