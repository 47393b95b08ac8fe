/*
 * Fills one EPPlus worksheet with a detailed vehicle report. Each vehicle gets one row that also
 * holds its driver, its current account, one linked trailer and its equipment, insurance and
 * inspection data. Row 1 holds five group titles, each spread over a fixed column span. Row 2
 * holds the per-column titles from the caller. Vehicle rows start at row 3 and are written left to
 * right with a running column counter. The spans in row 1 and the order of writes in each row must
 * stay in step with the caller's title arrays. Related records are not loaded here: they are
 * matched by id against lists the caller passes in.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace CaldeTec.Services.ExportImport
{
    public partial class ExportManager : IExportManager
    {
        /// <summary>
        /// Writes the two header rows and then one row per vehicle. mainProperties must be the
        /// localized group titles (vehicle info, driver, license, trailer, additional information),
        /// and properties the 104 column titles in the order the row below writes them. The driver,
        /// current-account, trailer and lookup lists are searched by id for each vehicle. A
        /// non-empty vehicleType keeps only vehicles whose type description equals it exactly; an
        /// empty one exports every vehicle.
        /// </summary>
        private void SaveExcelWorksheetForExportDetailedTransportVehicles(string[] mainProperties, string[] properties, IList<TransportVehicle> transportVehicles, IList<User> driverUsers, IList<CurrentAccount> currentAccounts, IList<Trailer> trailers, List<SelectListItem> _genderList, ExcelWorksheet worksheet, List<TransportVehicleTillType> _transportVehicleTillTypeList, List<TransportVehicleClimateType> _transportVehicleClimateTypeList, List<TransportVehicleLiftType> _transportVehicleLiftTypeList, List<TransportVehicleInsuranceCompany> _transportVehicleInsuranceCompanies, List<TransportVehicleLicenseOwner> _transportVehicleLicenseOwners, string vehicleType = "")
        {
            // startColumn and endColumn mark the span of the current group title in row 1. Each
            // span starts one column after the previous span ended.
            int startColumn = 1;
            int endColumn = 1;
            for (int i = 0; i < mainProperties.Length; i++)
            {
                // Each group title is compared with its localized resource text to pick the last
                // column of its span. The spans are 1-36 (vehicle), 37-50 (driver), 51-65 (the
                // current-account fields), 66-82 (trailer) and 83-104 (additional). They equal the
                // counts of cells each section writes per row: 36, 14, 15, 17 and 22.
                if (mainProperties[i] == _localizationService.GetResource("Web.TransportVehicles.Info"))
                    endColumn = 36;
                else if (mainProperties[i] == _localizationService.GetResource("Web.TransportVehicles.Driver"))
                    endColumn = 50;
                else if (mainProperties[i] == _localizationService.GetResource("web.License.Information"))
                    endColumn = 65;
                else if (mainProperties[i] == _localizationService.GetResource("Web.TransportVehicles.Trailer"))
                    endColumn = 82;
                else if (mainProperties[i] == _localizationService.GetResource("web.Vehicle.Additional.Information"))
                    endColumn = 104;

                // The title, solid fill, light blue colour and bold font are applied to the whole
                // span computed above.
                worksheet.Cells[1, startColumn, 1, endColumn].Value = mainProperties[i];
                worksheet.Cells[1, startColumn, 1, endColumn].Style.Fill.PatternType = ExcelFillStyle.Solid;
                worksheet.Cells[1, startColumn, 1, endColumn].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                worksheet.Cells[1, startColumn, 1, endColumn].Style.Font.Bold = true;
                // The next span starts right after this one. For example, after the vehicle group
                // ends at 36, the driver group starts at 37 and runs to 50.
                startColumn = endColumn + 1;
            }

            // Row 2 gets one title per column, starting at column 1, with the same colour and bold
            // style as row 1.
            for (int i = 0; i < properties.Length; i++)
            {
                worksheet.Cells[2, i + 1].Value = properties[i];
                worksheet.Cells[2, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                worksheet.Cells[2, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                worksheet.Cells[2, i + 1].Style.Font.Bold = true;
            }

            // The filter is lazy, so vehicles are matched against vehicleType while the loop below
            // runs.
            IEnumerable<TransportVehicle> vehicles = !string.IsNullOrEmpty(vehicleType)
                ? transportVehicles.Where(x => x.TransportVehicleType.VehicleTypeDescription == vehicleType)
                : transportVehicles;

            // Data begins at row 3 because rows 1 and 2 hold the headers.
            int row = 3;
            foreach (var cardData in vehicles)
            {
                // col restarts at 1 for each vehicle. Every write below uses col++, so the order
                // of these statements alone decides which column each value lands in. Adding,
                // removing or moving one shifts every later column against the titles in row 2.
                int col = 1;

                worksheet.Cells[row, col++].Value = cardData.VehiclePlateNumber;
                // Uses the name of the first destination flagged as the registered warehouse, or
                // an empty cell when no destination has that flag.
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleDestinations.FirstOrDefault(x => x.IsRegisteredWarehouse) != null
                    ? cardData.TransportVehicleDestinations.First(x => x.IsRegisteredWarehouse).TransportDestination.DestinationName
                    : "";
                // Lists all destination names, comma-separated, with warehouse destinations first
                // and marked with a leading asterisk. Ordering descending on a bool puts true
                // first. For example, B (not a warehouse) and A (a warehouse) become "*A,B".
                worksheet.Cells[row, col++].Value = string.Join(",", cardData.TransportVehicleDestinations
                    .OrderByDescending(a => a.IsRegisteredWarehouse)
                    .Select(x => (x.IsRegisteredWarehouse ? "*" : "") + x.TransportDestination.DestinationName)
                    .ToArray());
                // Optional related entities are null-checked, and a missing one leaves its cell
                // empty rather than stopping the export.
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleStatus != null ? cardData.TransportVehicleStatus.TransportVehicleStatusName : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleType != null ? cardData.TransportVehicleType.VehicleTypeDescription : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleBoxType != null ? cardData.TransportVehicleBoxType.BoxType : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.VehicleBrand != null ? cardData.VehicleBrand.BrandName : "";
                worksheet.Cells[row, col++].Value = cardData.VehicleBrandModel != null ? cardData.VehicleBrandModel.ModelName : "";
                worksheet.Cells[row, col++].Value = cardData.VehicleModelName;
                // The model year is written as text, not as a number.
                worksheet.Cells[row, col++].Value = cardData.ModelYear.ToString();
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleClass != null ? cardData.TransportVehicleClass.VehicleClassName : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleCategory != null ? cardData.TransportVehicleCategory.CategoryDescription : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.EngineNumber;
                worksheet.Cells[row, col++].Value = cardData.EngineVolume;
                worksheet.Cells[row, col++].Value = cardData.ChassisNumber;
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleFuelType != null ? cardData.TransportVehicleFuelType.FuelName : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.VehicleKm;
                worksheet.Cells[row, col++].Value = cardData.AxleCount;
                worksheet.Cells[row, col++].Value = cardData.TyreSize1;
                worksheet.Cells[row, col++].Value = cardData.TyreSize2;
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleTollType != null ? cardData.TransportVehicleTollType.TollTypeName : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.TollDeviceNumber;
                worksheet.Cells[row, col++].Value = cardData.VehicleLegacySystemId;
                // The active flag becomes a localized word either way. The deleted flag below only
                // writes text when the vehicle is deleted.
                worksheet.Cells[row, col++].Value = cardData.IsActive ? _localizationService.GetResource("Web.Common.Fields.Active") : _localizationService.GetResource("web.common.Passive");
                worksheet.Cells[row, col++].Value = cardData.IsDeleted ? _localizationService.GetResource("Web.Common.Fields.IsDeleted") : "";
                // Nullable entry and leave dates use day.month.year with hours and minutes, and
                // stay empty when they have no value.
                worksheet.Cells[row, col++].Value = cardData.VehicleEntryDate.HasValue ? cardData.VehicleEntryDate.Value.ToString("dd.MM.yyyy HH:mm") : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.VehicleLeaveDate.HasValue ? cardData.VehicleLeaveDate.Value.ToString("dd.MM.yyyy HH:mm") : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.VehicleOwnership != null ? cardData.VehicleOwnership.VehicleOwnershipType : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleLicenseOwner != null ? cardData.TransportVehicleLicenseOwner.LicenseOwnerName : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.ChassisOwnershipType != null ? cardData.ChassisOwnershipType.OwnershipTypeName : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.AirConOwnershipType != null ? cardData.AirConOwnershipType.OwnershipTypeName : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.LiftOwnershipType != null ? cardData.LiftOwnershipType.OwnershipTypeName : string.Empty;
                worksheet.Cells[row, col++].Value = cardData.VehicleAddedDate.ToString("dd.MM.yyyy HH:mm");
                worksheet.Cells[row, col++].Value = cardData.AddedByUser.GetFullName();
                worksheet.Cells[row, col++].Value = cardData.LeaveReason;
                worksheet.Cells[row, col++].Value = cardData.VehicleNote;

                // Finds the driver by DriverUserId among users that are not deleted. When there is
                // no match, every driver column below is written as an empty string, so the column
                // count stays the same.
                User userDriver = driverUsers.FirstOrDefault(a => a.Id == cardData.DriverUserId && !a.IsDeleted);

                worksheet.Cells[row, col++].Value = userDriver == null ? "" : userDriver.GetFullName();
                // A gender equal to the enum default counts as unset and gives an empty cell.
                // Otherwise the enum's integer value, as a string, is matched against the Value of
                // an item in _genderList, and that item's Text is shown. For example, an enum
                // value of 2 looks for Value "2".
                worksheet.Cells[row, col++].Value = userDriver == null
                    ? ""
                    : userDriver.UserDriverInfo.First().Gender != default(Gender)
                        ? _genderList.FirstOrDefault(a => a.Value == ((int)userDriver.UserDriverInfo.First().Gender).ToString()).Text
                        : "";
                worksheet.Cells[row, col++].Value = userDriver == null ? "" : userDriver.IDNumber;
                // Driver licence, SRC, psychotechnique, birthdate and registry fields all come
                // from the first UserDriverInfo entry. A found driver is therefore expected to
                // have at least one such entry.
                worksheet.Cells[row, col++].Value = userDriver == null ? "" : userDriver.UserDriverInfo.First().LicenceNumber;
                worksheet.Cells[row, col++].Value = userDriver == null ? "" : userDriver.UserDriverInfo.First().LicenceType;
                worksheet.Cells[row, col++].Value = userDriver == null ? "" : userDriver.UserDriverInfo.First().SRCType;
                worksheet.Cells[row, col++].Value = userDriver == null || !userDriver.UserDriverInfo.First().SRCDate.HasValue
                    ? ""
                    : userDriver.UserDriverInfo.First().SRCDate.Value.ToString("dd.MM.yyyy HH:mm");
                worksheet.Cells[row, col++].Value = userDriver == null || !userDriver.UserDriverInfo.First().PsychotechniqueDate.HasValue
                    ? ""
                    : userDriver.UserDriverInfo.First().PsychotechniqueDate.Value.ToString("dd.MM.yyyy HH:mm");
                worksheet.Cells[row, col++].Value = userDriver == null || !userDriver.UserDriverInfo.First().PsychotechniqueEndDate.HasValue
                    ? ""
                    : userDriver.UserDriverInfo.First().PsychotechniqueEndDate.Value.ToString("dd.MM.yyyy HH:mm");
                worksheet.Cells[row, col++].Value = userDriver == null || !userDriver.UserDriverInfo.First().Birthdate.HasValue
                    ? ""
                    : userDriver.UserDriverInfo.First().Birthdate.Value.ToString("dd.MM.yyyy HH:mm");
                worksheet.Cells[row, col++].Value = userDriver == null ? "" : userDriver.MobilePhone;
                worksheet.Cells[row, col++].Value = userDriver == null ? "" : userDriver.Email;
                worksheet.Cells[row, col++].Value = userDriver == null ? "" : userDriver.UserDriverInfo.First().RegistryNumber;
                worksheet.Cells[row, col++].Value = userDriver == null ? "" : userDriver.Address1;

                // Chooses which current account fills columns 51-65. Only links whose account is
                // not deleted are considered, and among them the one with the latest AssignedDate
                // wins. Its id is then looked up in currentAccounts. If no link qualifies, or the
                // id is not in that list, every column in this section is left empty.
                CurrentAccount currentAccount = null;
                if (cardData.TransportVehicleCurrentAccounts != null && cardData.TransportVehicleCurrentAccounts.Count > 0)
                {
                    if (cardData.TransportVehicleCurrentAccounts.Any(a => !a.CurrentAccount.IsDeleted))
                    {
                        int _currentAccountID = cardData.TransportVehicleCurrentAccounts
                            .OrderByDescending(a => a.AssignedDate)
                            .FirstOrDefault(a => !a.CurrentAccount.IsDeleted).CurrentAccountId;
                        currentAccount = currentAccounts.FirstOrDefault(a => a.Id == _currentAccountID);
                    }
                }

                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.Name;
                // The cast to object gives both branches of the conditional a common type, because
                // Gender is not a string. The same is done for PaymentTerm below.
                worksheet.Cells[row, col++].Value = currentAccount == null ? (object)"" : currentAccount.Gender;
                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.TaxOffice;
                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.TaxNumber;
                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.NationalId;
                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.Phone;
                // The account's birthdate uses the same date-and-time format as the vehicle dates.
                worksheet.Cells[row, col++].Value = currentAccount == null || !currentAccount.Birthdate.HasValue
                    ? ""
                    : currentAccount.Birthdate.Value.ToString("dd.MM.yyyy HH:mm");
                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.Email;
                worksheet.Cells[row, col++].Value = currentAccount == null ? (object)"" : currentAccount.PaymentTerm;
                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.Address1;
                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.City1Name;
                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.Town1Name;
                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.Address2;
                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.City2Name;
                worksheet.Cells[row, col++].Value = currentAccount == null ? "" : currentAccount.Town2Name;

                // Picks the first linked trailer that is not deleted, in the collection's own
                // order; unlike the current account, there is no sorting by date. The trailer
                // record is then taken from the trailers list by id. A missing link or record
                // leaves all 17 trailer columns empty.
                Trailer trailer = null;
                if (cardData.TransportVehicleTrailers != null && cardData.TransportVehicleTrailers.Count > 0)
                {
                    if (cardData.TransportVehicleTrailers.Any(a => !a.Trailer.IsDeleted))
                    {
                        int _trailerID = cardData.TransportVehicleTrailers.FirstOrDefault(a => !a.Trailer.IsDeleted).TrailerId;
                        trailer = trailers.FirstOrDefault(a => a.Id == _trailerID);
                    }
                }

                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.PlateNumber;
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.PlateNumber;
                // Nested conditionals return an empty string for both a missing trailer and a
                // missing related entity of that trailer.
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.OwnerCompany != null ? trailer.OwnerCompany.CompanyName : "";
                worksheet.Cells[row, col++].Value = trailer == null
                    ? ""
                    : trailer.IsActive ? _localizationService.GetResource("Web.Common.Fields.Active") : _localizationService.GetResource("web.common.Passive");
                worksheet.Cells[row, col++].Value = trailer == null || !trailer.EntryDate.HasValue
                    ? ""
                    : trailer.EntryDate.Value.ToString("dd.MM.yyyy HH:mm");
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.TrailerCode;
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.TransportDestination != null ? trailer.TransportDestination.Address : "";
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.TrailerLicenseOwner != null ? trailer.TrailerLicenseOwner.LicenseOwnerName : "";
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.VehicleOwnership != null ? trailer.VehicleOwnership.VehicleOwnershipType : "";
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.Brand != null ? trailer.Brand.BrandName : "";
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.VehicleBrandModel != null ? trailer.VehicleBrandModel.ModelName : "";
                // Nullable numbers such as model year, pallet count and value are turned into
                // strings only when they have a value.
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.ModelYear.HasValue ? trailer.ModelYear.ToString() : "";
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.TrailerType != null ? trailer.TrailerType.TrailerTypeName : "";
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.FrameNumber;
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.PalletCount.HasValue ? trailer.PalletCount.ToString() : "";
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.VehicleValue.HasValue ? trailer.VehicleValue.ToString() : "";
                worksheet.Cells[row, col++].Value = trailer == null ? "" : trailer.Comment;

                // The till, climate and lift type names come from the supplied lists by id, using
                // First. A vehicle that has an id set therefore needs a matching entry in the
                // list; First throws InvalidOperationException when nothing matches. Each type is
                // followed by its model text and its year.
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleTillTypeId.HasValue
                    ? _transportVehicleTillTypeList.First(a => a.Id == cardData.TransportVehicleTillTypeId).TillType
                    : "";
                // A null model becomes an empty string, so the cell is written as text rather than
                // left null.
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleTillTypeModel ?? "";
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleTillTypeYear.HasValue ? cardData.TransportVehicleTillTypeYear.Value.ToString() : "";
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleClimateTypeId.HasValue
                    ? _transportVehicleClimateTypeList.First(a => a.Id == cardData.TransportVehicleClimateTypeId).ClimateType
                    : "";
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleClimateTypeModel ?? "";
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleClimateTypeYear.HasValue ? cardData.TransportVehicleClimateTypeYear.Value.ToString() : "";
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleLiftTypeId.HasValue
                    ? _transportVehicleLiftTypeList.First(a => a.Id == cardData.TransportVehicleLiftTypeId).LiftType
                    : "";
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleLiftTypeModel ?? "";
                worksheet.Cells[row, col++].Value = cardData.TransportVehicleLiftTypeYear.HasValue ? cardData.TransportVehicleLiftTypeYear.Value.ToString() : "";

                // Traffic insurance, general insurance, commodity insurance and inspection each
                // take three columns: end date (date only, without time), insurance company and
                // licence owner. The company and owner names come from the shared lookup lists,
                // which must contain any id that is set.
                worksheet.Cells[row, col++].Value = cardData.TrafficInsuranceEndDate.HasValue ? cardData.TrafficInsuranceEndDate.Value.ToString("dd.MM.yyyy") : "";
                worksheet.Cells[row, col++].Value = cardData.TrafficInsuranceCompanyId.HasValue
                    ? _transportVehicleInsuranceCompanies.First(a => a.Id == cardData.TrafficInsuranceCompanyId).InsuranceCompanyName
                    : "";
                worksheet.Cells[row, col++].Value = cardData.TrafficInsuranceLicenceOwnerId.HasValue
                    ? _transportVehicleLicenseOwners.First(a => a.Id == cardData.TrafficInsuranceLicenceOwnerId).LicenseOwnerName
                    : "";

                // General insurance uses the same three-column pattern as traffic insurance above.
                worksheet.Cells[row, col++].Value = cardData.InsuranceEndDate.HasValue ? cardData.InsuranceEndDate.Value.ToString("dd.MM.yyyy") : "";
                worksheet.Cells[row, col++].Value = cardData.InsuranceCompanyId.HasValue
                    ? _transportVehicleInsuranceCompanies.First(a => a.Id == cardData.InsuranceCompanyId).InsuranceCompanyName
                    : "";
                worksheet.Cells[row, col++].Value = cardData.InsuranceLicenceOwnerId.HasValue
                    ? _transportVehicleLicenseOwners.First(a => a.Id == cardData.InsuranceLicenceOwnerId).LicenseOwnerName
                    : "";

                // Commodity insurance uses the same three-column pattern and the same lookup
                // lists.
                worksheet.Cells[row, col++].Value = cardData.CommodityEndDate.HasValue ? cardData.CommodityEndDate.Value.ToString("dd.MM.yyyy") : "";
                worksheet.Cells[row, col++].Value = cardData.CommodityInsuranceCompanyId.HasValue
                    ? _transportVehicleInsuranceCompanies.First(a => a.Id == cardData.CommodityInsuranceCompanyId).InsuranceCompanyName
                    : "";
                worksheet.Cells[row, col++].Value = cardData.CommodityLicenceOwnerId.HasValue
                    ? _transportVehicleLicenseOwners.First(a => a.Id == cardData.CommodityLicenceOwnerId).LicenseOwnerName
                    : "";

                // The inspection block reuses the insurance-company list to resolve its company
                // id.
                worksheet.Cells[row, col++].Value = cardData.VehicleInspectionEndDate.HasValue ? cardData.VehicleInspectionEndDate.Value.ToString("dd.MM.yyyy") : "";
                worksheet.Cells[row, col++].Value = cardData.VehicleInspectionInsuranceCompanyId.HasValue
                    ? _transportVehicleInsuranceCompanies.First(a => a.Id == cardData.VehicleInspectionInsuranceCompanyId).InsuranceCompanyName
                    : "";
                worksheet.Cells[row, col++].Value = cardData.VehicleInspectionLicenceOwnerId.HasValue
                    ? _transportVehicleLicenseOwners.First(a => a.Id == cardData.VehicleInspectionLicenceOwnerId).LicenseOwnerName
                    : "";

                // The nullable tachograph flag has three outcomes: localized yes, localized no, or
                // an empty cell when it is not set.
                worksheet.Cells[row, col++].Value = cardData.IsTachographUndertaking.HasValue
                    ? cardData.IsTachographUndertaking.Value ? _localizationService.GetResource("web.common.yes") : _localizationService.GetResource("web.common.no")
                    : "";

                // Moves to the next row only after all 104 columns of this vehicle have been
                // written.
                row++;
            }

            // Auto-fits every column in the sheet's used range, so the width reflects both the
            // header titles and the data.
            worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
        }
    }
}
