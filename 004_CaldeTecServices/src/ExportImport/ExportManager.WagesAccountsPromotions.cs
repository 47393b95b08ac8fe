/*
 * Turns lists of wage, current-account, promotion and destination-distance records into Excel
 * workbooks built in memory with EPPlus, and also builds a blank wage template that has headers
 * only. Every method follows the same sequence. It builds a localized header array, adds one named
 * worksheet, writes a bold, shaded header in row 1 and writes one row per record from row 2 down.
 * It then auto-fits the columns, saves the package and returns the stream's bytes. Decimals are
 * written as text in Turkish culture and dates as dd.MM.yyyy strings, so those cells hold text
 * rather than Excel numbers or dates.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using OfficeOpenXml;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using OfficeOpenXml.Style;
using Autofac;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Promotions;
using CaldeTec.Services.Common;
using System.Globalization;
using System.Drawing;

namespace CaldeTec.Services.ExportImport
{
    /// <summary>
    /// Export manager
    /// </summary>
    public partial class ExportManager : IExportManager
    {
        /// <summary>
        /// Writes one sheet with a row per wage record, in list order. An empty list still yields a
        /// valid workbook that holds only the header row.
        /// </summary>
        public byte[] ExportTransportVehicleWagesToXlsx(List<TransportVehicleWage> transportVehicleWageList)
        {
            // The order of this array defines the column order. The cell writes in the loop below
            // must follow it one for one, because each write advances to the next column.
            var header = new[]
           {
                _localizationService.GetResource("Web.FuelConsumptionRate.Fields.VehiclePlate"),
                _localizationService.GetResource("Web.Regions.Fields.Name"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory"),
                _localizationService.GetResource("Web.TransportVehicleWage.Fields.Wage"),
                _localizationService.GetResource("Web.TransportVehicleTollType.Fields.StartDate"),


            };

            // The package writes into this stream. Its bytes are read only after the package block
            // has ended, so the workbook content that Save wrote is already in the stream.
            using (var stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("web.transportvehiclewage"));

                    for (var i = 0; i < header.Length; i++)
                    {
                        // Row and column indexes start at 1 here, so header[0] lands in column 1
                        // (A), header[5] in column 6, and so on.
                        worksheet.Cells[1, i + 1].Value = header[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    // Data rows start directly under the single header row.
                    var row = 2;

                    foreach (var item in transportVehicleWageList)
                    {
                        // The column counter resets for each record, and col++ uses the old value,
                        // so the first write goes to column 1 and the sixth to column 6.
                        var col = 1;

                        // A missing navigation property gives an empty string instead of throwing,
                        // so records with unset relations still export a row.
                        worksheet.Cells[row, col++].Value = item.TransportVehicle != null ? item.TransportVehicle.VehiclePlateNumber : "";
                        worksheet.Cells[row, col++].Value = item.Region != null ? item.Region.Name : "";
                        worksheet.Cells[row, col++].Value = item.TransportVehicleType != null ? item.TransportVehicleType.VehicleTypeDescription : "";
                        // The category is shown as code plus description; for example, code A with
                        // description Truck becomes "A ( Truck )".
                        worksheet.Cells[row, col++].Value = item.TransportVehicleCategory != null ? $"{item.TransportVehicleCategory.CategoryCode} ( {item.TransportVehicleCategory.CategoryDescription} )" : "";
                        // The wage is formatted with the tr-TR culture, so the decimal separator
                        // is a comma, for example 1234.5 becomes "1234,5". The value is stored as
                        // text, not as a number.
                        worksheet.Cells[row, col++].Value = item.Wage.ToString(CultureInfo.CreateSpecificCulture("tr-TR"));
                        // The date is written as a day.month.four-digit-year string, not as an
                        // Excel date value, so sorting in the sheet compares it as text.
                        worksheet.Cells[row, col++].Value = item.EffectiveDate.ToString("dd.MM.yyyy");

                        row++;
                    }

                    // Dimension spans the header plus every data row. The header row is always
                    // written, so the range is never empty when auto-fitting.
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    // Save must run inside the package block, before the stream is read. Without
                    // it the returned array would not contain the worksheet content.
                    xlPackage.Save();
                }

                return stream.ToArray();
            }
        }
        /// <summary>
        /// Builds the blank wage import template: one sheet whose header row holds the six columns
        /// ImportTransportVehicleWageFromXlsx reads, in its order (region, plate, vehicle type,
        /// category, wage, effective date).
        /// </summary>
        public byte[] ExportTransportVehicleWageTemplateToXlsx()
        {
            // Each header gets a trailing asterisk, which marks every column in the template.
            var header = new[]
            {
                _localizationService.GetResource("Web.Users.Fields.DistrictName") + "*",
                _localizationService.GetResource("Web.UETDSTransportNotification.Fields.PlateNumber") + "*",
                _localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription") + "*",
                _localizationService.GetResource("Web.FuelConsumptionRate.Fields.Category") + "*",
                _localizationService.GetResource("Web.TransportVehicleWage.Fields.Wage") + "*",
                _localizationService.GetResource("Web.FreightPrice.Fields.EffectiveDate") + "*"
            };

            using (var stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    // The sheet name uses the same resource key as the wage export, so the
                    // template and the export name their sheet alike.
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("web.transportvehiclewage"));
                    for (var i = 0; i < header.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = header[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    // Only row 1 holds data, so the columns are fitted to the header texts alone.
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    xlPackage.Save();
                }
                // The result is a workbook with just the styled header row and no data rows.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Exports current accounts as 24 columns. The header array and the 24 writes per record
        /// below must stay in the same order.
        /// </summary>
        public byte[] ExportCurrentAccountsToXlsx(List<CurrentAccount> currentAccounts)
        {
            var header = new[]
            {
                _localizationService.GetResource("Widgets.Ticket.Fields.Status"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.Name"), 
                _localizationService.GetResource("Web.Customers.Fields.TaxOffice"), 
                _localizationService.GetResource("web.companies.fields.taxnumber"), 
                _localizationService.GetResource("Web.CurrentAccount.Fields.NationalId"),
                _localizationService.GetResource("Web.Users.Fields.BirthDate"), 
                _localizationService.GetResource("Web.Common.Fields.Gender"), 
                _localizationService.GetResource("Web.CurrentAccount.Fields.Email"), 
                _localizationService.GetResource("Web.CurrentAccount.Fields.MobilePhone"), 
                _localizationService.GetResource("Web.CurrentAccount.Fields.Phone"), 
                _localizationService.GetResource("Web.CurrentAccount.Fields.FirstAddress"), 
                _localizationService.GetResource("Web.Companies.Fields.PostalCode") + "-1",
                _localizationService.GetResource("Web.CurrentAccount.Fields.CityCode")+"-1",
                _localizationService.GetResource("Web.CurrentAccount.Fields.TownCode")+"-1", 
                _localizationService.GetResource("Web.CurrentAccount.Fields.SecondAddress"),
                _localizationService.GetResource("Web.Companies.Fields.PostalCode") + "-2", 
                _localizationService.GetResource("Web.CurrentAccount.Fields.CityCode")+"-2",
                _localizationService.GetResource("Web.CurrentAccount.Fields.TownCode")+"-2",
                _localizationService.GetResource("Web.Trailers.Fields.Comment"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.TotalAmount"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.PaymentTerm"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.IntegrationNumber"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.IsContracted"),
                _localizationService.GetResource("web.common.fields.createdon")

            };

            using (var stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.CurrentAccounts"));

                    for (var i = 0; i < header.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = header[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    // Records begin in row 2, right below the header.
                    var row = 2;

                    foreach (var item in currentAccounts)
                    {
                        var col = 1;

                        // The status name is used when a status is attached; otherwise the cell
                        // gets an empty string.
                        worksheet.Cells[row, col++].Value = item.Status != null ? item.Status.Name : "";
                        worksheet.Cells[row, col++].Value = item.Name;
                        worksheet.Cells[row, col++].Value = item.TaxOffice;
                        worksheet.Cells[row, col++].Value = item.TaxNumber;
                        worksheet.Cells[row, col++].Value = item.NationalId;
                        // These properties are assigned as they are, so EPPlus stores whatever
                        // value type they carry, unlike CreatedOn, which is formatted to text
                        // below.
                        worksheet.Cells[row, col++].Value = item.Birthdate;
                        worksheet.Cells[row, col++].Value = item.Gender;
                        worksheet.Cells[row, col++].Value = item.Email;
                        worksheet.Cells[row, col++].Value = item.MobilePhone;
                        worksheet.Cells[row, col++].Value = item.Phone;
                        worksheet.Cells[row, col++].Value = item.Address1;
                        worksheet.Cells[row, col++].Value = item.PostalCode1;
                        // The first address's city and town columns take the name properties. The
                        // second address block repeats the same pattern with the 2-suffixed
                        // properties.
                        worksheet.Cells[row, col++].Value = item.City1Name;
                        worksheet.Cells[row, col++].Value = item.Town1Name;
                        worksheet.Cells[row, col++].Value = item.Address2;
                        worksheet.Cells[row, col++].Value = item.PostalCode2;
                        worksheet.Cells[row, col++].Value = item.City2Name;
                        worksheet.Cells[row, col++].Value = item.Town2Name;
                        worksheet.Cells[row, col++].Value = item.Description;
                        // The total amount becomes Turkish-culture text, with a comma as the
                        // decimal separator, matching how wages are exported.
                        worksheet.Cells[row, col++].Value = item.TotalAmount.ToString(CultureInfo.CreateSpecificCulture("tr-TR"));
                        worksheet.Cells[row, col++].Value = item.PaymentTerm;
                        worksheet.Cells[row, col++].Value = item.IntegrationNumber;
                        // The boolean is turned into the localized yes or no text, so the cell
                        // shows words rather than TRUE/FALSE.
                        worksheet.Cells[row, col++].Value = item.IsContracted? _localizationService.GetResource("web.common.yes"): _localizationService.GetResource("web.common.no");
                        // The creation date is written as dd.MM.yyyy text.
                        worksheet.Cells[row, col++].Value = item.CreatedOn.ToString("dd.MM.yyyy");

                        row++;
                    }

                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    xlPackage.Save();
                }

                return stream.ToArray();
            }
        }
        /// <summary>
        /// Exports promotions as 12 columns. Each write in the row loop lines up with one header
        /// entry, from promotion type through the validity end date.
        /// </summary>
        public byte[] ExportPromotionsToXlsx(List<Promotion> promotions)
        {
            // Several labels come from resource groups of other screens, for example the bonus
            // search start date, while the cells still hold promotion fields.
            var header = new[]
            {
                _localizationService.GetResource("Web.PromotionType.Fields.Search.Name"),
                _localizationService.GetResource("Web.Regions.Fields.Name"),
                _localizationService.GetResource("Web.TransportVehicleClearance.Fields.TransportDestination"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory"),
                _localizationService.GetResource("Web.Common.Fields.MaterialProductGroup"),
                _localizationService.GetResource("web.transportvehicles.fields.vehicleplatenumber"),
                _localizationService.GetResource("Web.Promotions.Fields.PromotionAmount"),
                _localizationService.GetResource("Web.Promotions.Fields.PromotionGivenCount"),
                _localizationService.GetResource("Web.Promotions.Fields.PromotionLowerBound"),
                _localizationService.GetResource("Web.Bonus.Fields.Search.ExpireStartDate"),
                _localizationService.GetResource("Web.Promotion.Search.ValidityEndDate")

            };

            using (var stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.Promotions"));

                    for (var i = 0; i < header.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = header[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    var row = 2;

                    // An empty list leaves the sheet with just the header row.
                    foreach (var item in promotions)
                    {
                        var col = 1;

                        worksheet.Cells[row, col++].Value = item.PromotionType != null ? item.PromotionType.Name : "";
                        worksheet.Cells[row, col++].Value = item.Region != null ? item.Region.Name : "";
                        worksheet.Cells[row, col++].Value = item.TransportDestination != null ? item.TransportDestination.DestinationName : "";
                        worksheet.Cells[row, col++].Value = item.TransportVehicleType != null ? item.TransportVehicleType.VehicleTypeDescription : "";
                        // The category cell uses the same "code ( description )" format as the
                        // wage export, with an empty string when no category is set.
                        worksheet.Cells[row, col++].Value = item.TransportVehicleCategory != null ? $"{item.TransportVehicleCategory.CategoryCode} ( {item.TransportVehicleCategory.CategoryDescription} )": "";
                        worksheet.Cells[row, col++].Value = item.MaterialProductGroup != null ? item.MaterialProductGroup.ProductGroupName : "";
                        worksheet.Cells[row, col++].Value = item.TransportVehicle != null ? item.TransportVehicle.VehiclePlateNumber : "";
                        // The amount is written as Turkish-culture text, while the given count and
                        // lower bound on the next lines are stored as their raw values.
                        worksheet.Cells[row, col++].Value = item.PromotionAmount.ToString(CultureInfo.CreateSpecificCulture("tr-TR"));
                        worksheet.Cells[row, col++].Value = item.PromotionGivenCount;
                        worksheet.Cells[row, col++].Value = item.PromotionLowerBound;
                        // A missing validity date writes null, which leaves the cell blank, rather
                        // than the empty string the relation columns use.
                        worksheet.Cells[row, col++].Value = item.ValidityFromDate != null ? item.ValidityFromDate.Value.ToString("dd.MM.yyyy"):null;
                        // The end date follows the same rule: it is formatted when present and
                        // left blank when absent.
                        worksheet.Cells[row, col++].Value = item.ValidityToDate != null ? item.ValidityToDate.Value.ToString("dd.MM.yyyy"): null;

                        row++;
                    }

                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    xlPackage.Save();
                }

                return stream.ToArray();
            }
        }
        /// <summary>
        /// Exports distances between two destinations as 7 columns, with the validity period first
        /// and then the start point, the end point, the provider and the amount.
        /// </summary>
        public byte[] ExportTransportDestinationDistancesToXlsx(List<TransportDestinationDistance> transportDestinationDistances)
        {
            // The customer location code column sits between the start and end destination
            // columns, and the row writes keep that same position.
            var header = new[]
            {
                _localizationService.GetResource("web.customerratecard.fields.validitystartdate"),
                _localizationService.GetResource("Web.FreightPrice.Fields.EndDate"),
                _localizationService.GetResource("Web.TransportDestinations.Distances.Fields.BeginTransportDestination"),
                _localizationService.GetResource("Web.TransportDestinations.Fields.SearchCustomerLocationCode"),
                _localizationService.GetResource("Web.TransportDestinations.Distances.Fields.EndTransportDestination"),
                _localizationService.GetResource("Web.FuelPurchases.Fields.FuelProvider"),
                _localizationService.GetResource("Web.TransportDestinations.Distances.Fields.DistanceAmount")
            };

            using (var stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportDestinationDistances"));

                    for (var i = 0; i < header.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = header[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    var row = 2;

                    foreach (var item in transportDestinationDistances)
                    {
                        var col = 1;

                        // Both validity dates are formatted directly with no null check, so they
                        // are written for every record.
                        worksheet.Cells[row, col++].Value = item.ValidityStartDate.ToString("dd.MM.yyyy");
                        worksheet.Cells[row, col++].Value = item.ValidityEndDate.ToString("dd.MM.yyyy");
                        // The destination is shown as "name (town / city)", for example Depot
                        // (Center / Ankara). The begin destination and its Town and City must be
                        // loaded, because a null anywhere in this chain throws.
                        worksheet.Cells[row, col++].Value = string.Format("{0} ({1} / {2})",item.BeginTransportDestination.DestinationName, item.BeginTransportDestination.Town.TownName, item.BeginTransportDestination.City.CityName);
                        // The customer location code comes from the end destination, not the begin
                        // destination.
                        worksheet.Cells[row, col++].Value = item.EndTransportDestination.CustomerLocationCode;
                        // The end destination uses the same "name (town / city)" format and needs
                        // the same loaded relations.
                        worksheet.Cells[row, col++].Value = string.Format("{0} ({1} / {2})", item.EndTransportDestination.DestinationName, item.EndTransportDestination.Town.TownName, item.EndTransportDestination.City.CityName);
                        // The provider relation is read without a null check, so each record needs
                        // a provider attached.
                        worksheet.Cells[row, col++].Value = item.TransportDestinationDistanceProvider.ProviderName;
                        // The distance is stored as its raw value, unlike the culture-formatted
                        // amounts in the other exports.
                        worksheet.Cells[row, col++].Value = item.DistanceAmount;
                        row++;
                    }

                    // The auto-fit runs over every row written, so the long combined destination
                    // texts decide the width of their columns.
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    xlPackage.Save();
                }

                // The bytes hold the complete saved workbook, ready to be returned as a file
                // download.
                return stream.ToArray();
            }
        }
    }


}
