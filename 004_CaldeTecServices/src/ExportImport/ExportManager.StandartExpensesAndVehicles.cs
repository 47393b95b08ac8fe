/*
 * Builds Excel workbooks in memory with EPPlus and returns them as byte arrays: standard
 * transport-order expenses grouped into one sheet per parent warehouse, and transport vehicles as
 * an all-vehicles sheet followed by one sheet per vehicle type. Each export follows the same
 * pattern. It resolves localized column headers first, opens an ExcelPackage over a MemoryStream,
 * adds and fills sheets, saves the package, and then copies the stream out. The vehicle exports
 * pass every sheet through a shared helper, first with an empty type and then with each distinct
 * type description. Header labels and the values written per row must stay in the same column
 * order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Users;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Web.Mvc;
using CaldeTec.Core;

namespace CaldeTec.Services.ExportImport
{
    /// <summary>
    /// Export manager
    /// </summary>
    public partial class ExportManager : IExportManager
    {
       /// <summary>
       /// Produces the standard-expense workbook, with one sheet per distinct parent destination
       /// name. Each sheet has a styled header row and one row per expense whose parent destination
       /// has that name. When the input list is empty, the result is a single unstyled sheet that
       /// holds only the headers.
       /// </summary>
       public byte[] ExportTransportOrderStandartExpenseToXlsx(IList<TransportOrderStandartExpense> standartExpenses)
        {

            // The order of these ten labels fixes columns 1 to 10, and the row loop below writes
            // its ten values in the same order. Adding, removing or reordering a label means
            // changing the matching value line too, or the headers and data will no longer line
            // up.
            string[] properties = new[] { _localizationService.GetResource("Web.Bonus.Fields.StartDate"),
                _localizationService.GetResource("Web.Bonus.Fields.EndDate"),
                _localizationService.GetResource("Web.TransportOrders.Fields.AuthorizedDestinationName"),
                _localizationService.GetResource("Web.TransportDestinations.Fields.SearchCustomerLocationCode"),
                _localizationService.GetResource("web.store.name"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                _localizationService.GetResource("web.Spend.Code"),
                _localizationService.GetResource("Web.TransportOrders.StandartExpense.Fields.ExpenseType"),
                _localizationService.GetResource("web.Spend.Amount"),
                _localizationService.GetResource("Web.Common.Fields.UpdatedOn"),

            };

            // The package writes into this stream on Save. The bytes are read only after the
            // package has been disposed, while the stream itself is still open.
            using (MemoryStream stream = new MemoryStream())
            {
                using (ExcelPackage package = new ExcelPackage(stream))
                {
                    // This starting value is replaced before any row is written, because each
                    // sheet resets the counter to 2 below the header row.
                    var rowCount = 1;
                    // Distinct gives each warehouse name exactly one sheet. The name is also used
                    // as the sheet name, and a workbook cannot hold two sheets with the same name.
                    var warehouses = standartExpenses.Select(x => x.ParentTransportDestination.DestinationName).Distinct().ToArray();

                    // Sheets are created in the order warehouse names first appear in the input,
                    // because Distinct keeps first-occurrence order.
                    for (int i = 0; i < warehouses.Length; i++)
                    {
                        // This name serves both as the sheet name and as the filter key for the
                        // rows placed on this sheet.
                        var warehouse = warehouses[i];

                        //Add Excel Worksheet
                        ExcelWorksheet worksheet = package.Workbook.Worksheets.Add(warehouse);

                        //Add the headers
                        for (int index = 0; index < properties.Length; index++)
                        {
                            // Header cells are 1-based. The label at array index 0 goes to column
                            // 1 of row 1.
                            worksheet.Cells[1, index + 1].Value = properties[index];
                            // A solid pattern has to be set before a background color will show on
                            // the cell.
                            worksheet.Cells[1, index + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                            worksheet.Cells[1, index + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0xB8, 0xCC, 0xE4));
                            worksheet.Cells[1, index + 1].Style.Font.Bold = true;
                        }

                        // The filter uses an exact, case-sensitive string match on the parent
                        // destination name, the same value that produced this sheet. Every expense
                        // therefore lands on exactly one sheet.
                        var filteredStandartExpenses = standartExpenses.Where(x => x.ParentTransportDestination.DestinationName == warehouse);
                        // Data begins in row 2 on every sheet, directly under the header row.
                        rowCount = 2;
                        foreach (var standartExpense in filteredStandartExpenses)
                        {
                            // A column cursor that starts at 1 and is post-incremented per cell.
                            // The first value lands in column 1 and the tenth in column 10.
                            var index = 1;
                            // Dates are written as formatted text rather than as Excel dates. For
                            // example, 5 March 2024 at 14:30 becomes "05.03.2024 14:30".
                            worksheet.Cells[rowCount, index++].Value = standartExpense.ValidityStart.ToString("dd.MM.yyyy HH:mm");
                            worksheet.Cells[rowCount, index++].Value = standartExpense.ValidityEnd.ToString("dd.MM.yyyy HH:mm");
                            worksheet.Cells[rowCount, index++].Value = standartExpense.ParentTransportDestination.DestinationName;
                            // The location code and store name come from the expense's own
                            // TransportDestination, while the previous column shows the parent
                            // destination's name.
                            worksheet.Cells[rowCount, index++].Value = standartExpense.TransportDestination.CustomerLocationCode;
                            worksheet.Cells[rowCount, index++].Value = standartExpense.TransportDestination.DestinationName;
                            // When no vehicle type is assigned, the cell is left as an empty
                            // string and the navigation property is not touched.
                            worksheet.Cells[rowCount, index++].Value = standartExpense.TransportVehicleTypeId.HasValue  ? standartExpense.TransportVehicleType.VehicleTypeDescription : string.Empty;
                            // The raw expense type id fills the code column, and the following
                            // column shows the type's name.
                            worksheet.Cells[rowCount, index++].Value = standartExpense.ExpenseTypeId;
                            worksheet.Cells[rowCount, index++].Value = standartExpense.ExpenseType.ExpenseTypeName;
                            worksheet.Cells[rowCount, index++].Value = standartExpense.ExpenseAmount;
                            // The last-change column shows UpdatedOn when it is set and falls back
                            // to CreatedOn otherwise. This way a record that was never edited
                            // still shows its creation time.
                            worksheet.Cells[rowCount, index++].Value = (standartExpense.UpdatedOn.HasValue ? standartExpense.UpdatedOn.Value : standartExpense.CreatedOn).ToString("dd.MM.yyyy HH:mm");

                            // Moves down one row for the next expense on this sheet.
                            rowCount++;
                        }

                        // Dimension spans the used range, which always includes the header row, so
                        // every column is fitted to its widest header or value.
                        worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    }
                    // This is reached only when the input produced no warehouse names, meaning an
                    // empty list. The package then still gets one sheet so that Save has something
                    // to write.
                    if (package.Workbook.Worksheets.Count == 0)
                    {
                        // The fallback sheet uses a fixed name and plain header cells, without the
                        // fill, bold font or autofit applied above.
                        var emptySheet = package.Workbook.Worksheets.Add("TransportOrderStandartExpense");
                        for (int index = 0; index < properties.Length; index++)
                            emptySheet.Cells[1, index + 1].Value = properties[index];
                    }

                    package.Save();
                }
                // ToArray copies the saved workbook bytes. Save has already flushed everything
                // into the stream before the package was disposed.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Exports transport vehicles to Excel file
        /// </summary>
        /// <param name="transportVehicles">Transport vehicles to export</param>
        /// <returns>Excel file byte array</returns>
        public byte[] ExportTransportVehiclesToXlsx(IList<TransportVehicle> transportVehicles)
        {

            // Eleven labels for columns 1 to 11 of every vehicle sheet. The helper writes eleven
            // values per row in this same order, so both lists must change together.
            string[] properties = new[] { _localizationService.GetResource("web.transportvehicles.fields.vehicleplatenumber"),
                _localizationService.GetResource("web.transportvehicles.fields.driveruser"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                _localizationService.GetResource("Web.TransportRequest.Fields.TransportVehicleBoxType"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleOwnershipId"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleAddedDate"),
                _localizationService.GetResource("web.report.Current.Warehouse.Vehicle"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.LoadingDestinationBelongsTo"),
                _localizationService.GetResource("web.Active.Passive"),
                _localizationService.GetResource("Web.Common.Fields.IsDeleted"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleLeaveDate")
            };

            // Same stream and package lifetime as the expense export: the package saves into the
            // stream, and the bytes are copied after the package is disposed.
            using (MemoryStream stream = new MemoryStream())
            {
                using (ExcelPackage package = new ExcelPackage(stream))
                {
                    //Add Excel Worksheet
                    ExcelWorksheet worksheet = package.Workbook.Worksheets.Add(_localizationService.GetResource("web.All.Vehicles"));
                    // The first sheet lists every vehicle, because the helper's vehicleType
                    // parameter keeps its empty default and no filter is applied.
                    SaveExcelWorksheetForExportTransportVehicles(properties, transportVehicles, worksheet);

                    //Grouping by TransportVehicleType
                    var vehicleTypes = transportVehicles.Select(x => x.TransportVehicleType.VehicleTypeDescription).Distinct().ToArray();
                    // Each distinct type description gets its own sheet, named after the type and
                    // holding only the vehicles of that type. A vehicle therefore appears twice:
                    // once on the all-vehicles sheet and once on its type sheet.
                    foreach (var item in vehicleTypes)
                    {
                        worksheet = package.Workbook.Worksheets.Add(item);

                        // Passing the description makes the helper keep only the vehicles whose
                        // type description equals it exactly.
                        SaveExcelWorksheetForExportTransportVehicles(properties, transportVehicles, worksheet, item);
                    }

                    package.Save();
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Fills one vehicle sheet with a styled header row from properties and one data row per
        /// vehicle. When vehicleType is null or empty, every vehicle is written. Otherwise only
        /// vehicles whose type description equals it are written. Columns are then autofitted. The
        /// caller owns the worksheet, and this method only writes into it.
        /// </summary>
        private void SaveExcelWorksheetForExportTransportVehicles(
            string[] properties,
            IList<TransportVehicle> transportVehicles,
            ExcelWorksheet worksheet,
            string vehicleType = "")
        {
            // This starting value is replaced with 2 before any data row is written.
            var rowCount = 1;

            //Add the headers
            for (int index = 0; index < properties.Length; index++)
            {
                // Header labels go into row 1, using the same styling as the standard-expense
                // export.
                worksheet.Cells[1, index + 1].Value = properties[index];
                worksheet.Cells[1, index + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                worksheet.Cells[1, index + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0xB8, 0xCC, 0xE4));
                worksheet.Cells[1, index + 1].Style.Font.Bold = true;
            }

            IEnumerable<TransportVehicle> filteredTransportVehicles;
            // An empty or null vehicleType selects the unfiltered list, which is the all-vehicles
            // sheet.
            if (!string.IsNullOrEmpty(vehicleType))
            {
                filteredTransportVehicles = transportVehicles.Where(x =>
                x.TransportVehicleType.VehicleTypeDescription == vehicleType);
            }
            else
            {
                // The caller's list is used as it is, so the rows keep the caller's order.
                filteredTransportVehicles = transportVehicles;
            }

            // Data rows start under the header row.
            rowCount = 2;
            foreach (var transportVehicle in filteredTransportVehicles)
            {
                // The column cursor is post-incremented, so the eleven values fill columns 1
                // through 11.
                var index = 1;
                worksheet.Cells[rowCount, index++].Value = transportVehicle.VehiclePlateNumber;
                worksheet.Cells[rowCount, index++].Value = transportVehicle.DriverUser.GetFullName();
                worksheet.Cells[rowCount, index++].Value = transportVehicle.TransportVehicleType.VehicleTypeDescription;
                worksheet.Cells[rowCount, index++].Value = transportVehicle.TransportVehicleBoxType.BoxType;
                worksheet.Cells[rowCount, index++].Value = transportVehicle.VehicleOwnership.VehicleOwnershipType;
                // The entry date includes the time, for example "05.03.2024 14:30". A missing date
                // leaves the cell empty.
                worksheet.Cells[rowCount, index++].Value = transportVehicle.VehicleEntryDate.HasValue
                    ? transportVehicle.VehicleEntryDate.Value.ToString("dd.MM.yyyy HH:mm")
                    : string.Empty;
                // Shows the name of the first destination flagged as the registered warehouse, or
                // an empty string when no destination has that flag.
                worksheet.Cells[rowCount, index++].Value = transportVehicle.TransportVehicleDestinations.FirstOrDefault(x => x.IsRegisteredWarehouse) != null
                    ? transportVehicle.TransportVehicleDestinations.First(x => x.IsRegisteredWarehouse).TransportDestination.DestinationName
                    : "";
                // Lists all destinations, separated by commas, with registered ones first because
                // sorting a bool in descending order puts true first. Registered names are
                // prefixed with "*". For example, registered A plus unregistered B gives "*A,B".
                worksheet.Cells[rowCount, index++].Value = string.Join(",",
                        transportVehicle.TransportVehicleDestinations.OrderByDescending(x => x.IsRegisteredWarehouse)
                            .Select(x => (x.IsRegisteredWarehouse ? "*" : "") + x.TransportDestination.DestinationName).ToArray());
                // The status is written as localized text, not as a boolean.
                worksheet.Cells[rowCount, index++].Value = transportVehicle.IsActive
                    ? _localizationService.GetResource("Web.Common.Fields.Active")
                    : _localizationService.GetResource("web.common.Passive");
                // Deleted vehicles get the localized deleted label, and all other vehicles get an
                // empty cell.
                worksheet.Cells[rowCount, index++].Value = transportVehicle.IsDeleted
                    ? _localizationService.GetResource("Web.Common.Fields.IsDeleted")
                    : "";
                // Unlike the entry date, the leave date is written as a date only, for example
                // "05.03.2024", or left empty when it is not set.
                worksheet.Cells[rowCount, index++].Value = transportVehicle.VehicleLeaveDate.HasValue
                    ? transportVehicle.VehicleLeaveDate.Value.ToString("dd.MM.yyyy")
                    : "";

                // Moves to the next row for the next vehicle.
                rowCount++;
            }

            // The header row guarantees a non-empty used range, so autofit covers every column,
            // including on a sheet with no data rows.
            worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
        }


        /// <summary>
        /// Exports detailed transport vehicles to Excel file
        /// </summary>
        /// <param name="transportVehicles">TransportVehicles to export</param>
        /// <returns>Excel file byte array</returns>
        public byte[] ExportDetailedTransportVehiclesToXlsx(
            IList<TransportVehicle> transportVehicles,
            IList<User> driverUsers,
            IList<CurrentAccount> currentAccounts,
            IList<Trailer> trailers,
            List<SelectListItem> _genderList,
            List<TransportVehicleTillType> _transportVehicleTillTypeList,
            List<TransportVehicleClimateType> _transportVehicleClimateTypeList,
            List<TransportVehicleLiftType> _transportVehicleLiftTypeList,
            List<TransportVehicleInsuranceCompany> _transportVehicleInsuranceCompanies,
            List<TransportVehicleLicenseOwner> _transportVehicleLicenseOwners
            )
        {
            // Five localized group titles. In the label list below, the fields are arranged in
            // matching groups in this order: vehicle, driver, license-holder account, trailer, and
            // additional equipment and insurance.
            string[] tabColoredHeaderNames = new[] { _localizationService.GetResource("Web.TransportVehicles.Info"),
                _localizationService.GetResource("Web.TransportVehicles.Driver"),
                _localizationService.GetResource("web.License.Information"),
                _localizationService.GetResource("Web.TransportVehicles.Trailer"),
                _localizationService.GetResource("web.Vehicle.Additional.Information") };

            // Column labels for the detailed export, listed group by group. The blank lines
            // separate the vehicle, driver, account, trailer, equipment and insurance blocks. Some
            // labels repeat, such as gender, birth date, city and town, because each group has its
            // own copy of those columns.
            string[] vehicleFields = new[] { _localizationService.GetResource("web.transportvehicles.fields.vehicleplatenumber"),
                _localizationService.GetResource("web.report.Current.Warehouse.Vehicle"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.SelectedTransportDestinations"),
                _localizationService.GetResource("Web.TransportVehicles.DailyOutOfService.Fields.TransportVehicleStatus"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                _localizationService.GetResource("Web.TransportRequest.Fields.TransportVehicleBoxType"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleBrand"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleBrandModel"),
                _localizationService.GetResource("Web.Vehicles.Brands.Models.Fields.ModelName"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.ModelYear"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClass"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.EngineNumber"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.EngineVolume"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.ChassisNumber"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleFuelType"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleKm"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.AxleCount"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TyreSize1"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TyreSize2"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TollType"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TollDeviceNumber"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleLegacySystemId"),
                _localizationService.GetResource("web.Active.Passive"),
                _localizationService.GetResource("Web.Common.Fields.IsDeleted"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleEntryDate"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleLeaveDate"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleOwnershipId"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLicenseOwner"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.ChassisOwnershipType"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.AirConOwnershipType"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.LiftOwnershipType"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleAddedDate"),
                _localizationService.GetResource("Web.Users.Fields.AddedByUser"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.LeaveReason"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleNote"),

                _localizationService.GetResource("web.transportvehicles.fields.driveruser"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.Gender"),
                _localizationService.GetResource("Web.Users.Fields.IDNumber"),
                _localizationService.GetResource("Web.Users.Fields.LicenceNumber"),
                _localizationService.GetResource("Web.Users.Fields.LicenceType"),
                _localizationService.GetResource("Web.Users.Fields.SRCType"),
                _localizationService.GetResource("Web.Users.Fields.SRCDate"),
                _localizationService.GetResource("Web.Users.Fields.PsychotechniqueDate"),
                _localizationService.GetResource("Web.Users.Fields.PsychotechniqueEndDate"),
                _localizationService.GetResource("Web.Users.Fields.BirthDate"),
                _localizationService.GetResource("Web.Users.Fields.MobilePhone"),
                _localizationService.GetResource("Web.Users.Fields.Email"),
                _localizationService.GetResource("Web.Users.Fields.RegistryNumber"),
                _localizationService.GetResource("Web.TransportDestinations.Fields.Address"),

                _localizationService.GetResource("Web.CurrentAccount.Fields.Name"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.Gender"),
                _localizationService.GetResource("Web.Customers.Fields.TaxOffice"),
                _localizationService.GetResource("web.companies.fields.taxnumber"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.NationalId"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.Phone"),
                _localizationService.GetResource("Web.Users.Fields.BirthDate"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.Email"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.PaymentTerm"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.FirstAddress"),
                _localizationService.GetResource("Web.Regions.Fields.City"),
                _localizationService.GetResource("Web.Users.Fields.Town"),
                _localizationService.GetResource("Web.CurrentAccount.Fields.SecondAddress"),
                _localizationService.GetResource("Web.Regions.Fields.City"),
                _localizationService.GetResource("Web.Users.Fields.Town"),

                _localizationService.GetResource("web.transportorders.vehicles.fields.trailer"),
                _localizationService.GetResource("Web.Trailers.Fields.PlateNumber"),
                _localizationService.GetResource("Web.Trailers.Fields.OwnerCompany"),
                _localizationService.GetResource("Web.Common.Fields.Active"),
                _localizationService.GetResource("Web.Trailers.Fields.EntryDate"),
                _localizationService.GetResource("Web.Trailers.Fields.TrailerCode"),
                _localizationService.GetResource("Web.Trailers.Fields.TransportDestination"),
                _localizationService.GetResource("Web.Trailers.Fields.TrailerLicenseOwnership"),
                _localizationService.GetResource("Web.Trailers.Fields.VehicleOwnership"),
                _localizationService.GetResource("Web.Trailers.Fields.Brand"),
                _localizationService.GetResource("Web.Trailers.Fields.VehicleModel"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.ModelYear"),
                _localizationService.GetResource("Web.Trailers.Fields.TrailerType"),
                _localizationService.GetResource("Web.Trailers.Fields.FrameNumber"),
                _localizationService.GetResource("Web.Trailers.Fields.PalletCount"),
                _localizationService.GetResource("Web.Trailers.Fields.VehicleValue"),
                _localizationService.GetResource("Web.Trailers.Fields.Comment"),

                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleTillTypeName"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleTillTypeModel"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleTillTypeYear"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClimateTypeName"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClimateTypeModel"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClimateTypeYear"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLiftTypeName"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLiftTypeModel"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLiftTypeYear"),

                _localizationService.GetResource("Web.TransportVehicles.Fields.TrafficInsuranceEndDate"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TrafficInsuranceCompanyName"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TrafficInsuranceLicenceOwnerName"),

                _localizationService.GetResource("Web.TransportVehicles.Fields.InsuranceEndDate"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.InsuranceCompanyName"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.InsuranceLicenceOwnerName"),

                _localizationService.GetResource("Web.TransportVehicles.Fields.CommodityEndDate"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.CommodityInsuranceCompanyName"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.CommodityLicenceOwnerName"),

                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleInspectionEndDate"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleInspectionInsuranceCompanyName"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleInspectionLicenceOwnerName"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.IsTachographUndertaking")};

            // The package saves into this stream, and the stream outlives the package so the bytes
            // can be copied after disposal.
            using (MemoryStream stream = new MemoryStream())
            {
                using (ExcelPackage package = new ExcelPackage(stream))
                {
                    //Add Excel Worksheet
                    ExcelWorksheet worksheet = package.Workbook.Worksheets.Add(_localizationService.GetResource("web.All.Vehicles"));
                    // The first sheet is filled with an empty string as the type argument, and all
                    // lookup lists are passed through unchanged to the sheet writer.
                    SaveExcelWorksheetForExportDetailedTransportVehicles(tabColoredHeaderNames, vehicleFields, transportVehicles, driverUsers, currentAccounts, trailers, _genderList, worksheet, _transportVehicleTillTypeList, _transportVehicleClimateTypeList, _transportVehicleLiftTypeList, _transportVehicleInsuranceCompanies, _transportVehicleLicenseOwners, "");

                    //Grouping by TransportVehicleType
                    var vehicleTypes = transportVehicles.Select(x => x.TransportVehicleType.VehicleTypeDescription).Distinct().ToArray();
                    // One extra sheet per distinct vehicle type description, in first-occurrence
                    // order, each named after its type.
                    foreach (var item in vehicleTypes)
                    {
                        worksheet = package.Workbook.Worksheets.Add(item);

                        // Same call as for the first sheet, except that the current type
                        // description is passed in place of the empty string.
                        SaveExcelWorksheetForExportDetailedTransportVehicles(tabColoredHeaderNames, vehicleFields, transportVehicles, driverUsers, currentAccounts, trailers, _genderList, worksheet, _transportVehicleTillTypeList, _transportVehicleClimateTypeList, _transportVehicleLiftTypeList, _transportVehicleInsuranceCompanies, _transportVehicleLicenseOwners, item);
                    }

                    package.Save();
                }
                // Returns the saved workbook bytes. Save wrote them into the stream inside the
                // package's using block.
                return stream.ToArray();
            }
        }
    }
}
