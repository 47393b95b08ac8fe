/*
 * Builds a blank Excel workbook for entering transport vehicles in bulk and returns it as the
 * bytes of an .xlsx file. The first sheet holds a single header row of 40 localized column titles,
 * and the first 18 of them end with " *". Each later sheet lists the allowed values for one
 * column. Such a sheet is named by a localization resource, has one "options" header in A1, and
 * holds distinct values from a lookup service in column A from row 2 down. All sheets are added to
 * one ExcelPackage built over a MemoryStream, and the package has to be saved before the stream's
 * bytes are read.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Dynamic;
using System.Web;
using iTextSharp.text;
using iTextSharp.text.pdf;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Helpers;

namespace CaldeTec.Services.ExportImport
{
    public partial class ExportManager : IExportManager
    {
        /// <summary>
        /// Takes no input. Every label and sheet name is read from _localizationService and every
        /// option list from a lookup service at call time, so the workbook reflects the current
        /// language and data. Sheets are added in a fixed order with the vehicles sheet first, and
        /// EPPlus appends each added sheet, so this order is also the tab order.
        /// </summary>
        public byte[] ExportVehiclesTemplateToXlsx()
        {
            #region Arasci Header
            // An entry's position in this array is its column: index i lands in column i + 1, so
            // the 40 entries fill A1 through AN1. The 18 entries suffixed with " *" come first.
            // Inserting, removing or reordering an entry shifts the column letter of every entry
            // after it.
            string[] headers = new string[]
            {
                 _localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription")+" *",
                _localizationService.GetResource("Web.TransportRequest.Fields.TransportVehicleBoxType")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleOwnershipId")+" *",
                _localizationService.GetResource("web.transportvehicles.fields.vehicleplatenumber")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.SelectedRegisteredWarehouseId")+" *",
                _localizationService.GetResource("Web.Trailers.Fields.ModelYear")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleCategory")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLicenseOwner")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleFuelType")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.VehicleKm")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.ChassisOwnershipType")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.AirConOwnershipType")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.LiftOwnershipType")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.TollType")+" *",
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClass")+" *",
                _localizationService.GetResource("web.transportvehicles.fields.driveruser")+" *",
                _localizationService.GetResource("web.Driver.ID.Number")+" *",
                _localizationService.GetResource("Web.CurrentAccount.Fields.Name")+" *",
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
                _localizationService.GetResource("Web.TransportVehicles.Fields.IsTachographUndertaking")
            };

            // The one header shared by every option sheet. With a single entry, each loop over it
            // writes only cell A1.
            var seconHeaders = new string[]
            {
                _localizationService.GetResource("web.common.options"),
            };


            #endregion

            // The stream outlives the package. Save writes into it, the package is then disposed,
            // and only after that are the bytes copied out.
            using (var stream = new MemoryStream())
            {
                // Building the package over an empty stream starts a new workbook. Nothing is
                // written to the stream until Save is called.
                using (var xlPackage = new ExcelPackage(stream))
                {
                    // Main sheet for entering vehicles. Worksheet names must be unique within a
                    // workbook, and EPPlus throws when Add receives a name already in use. So this
                    // resource and every sheet-name resource below must resolve to distinct texts
                    // in the active language.
                    var worksheetVehicles = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("web.transportorders.transportvehicles"));


                    //the column indexes start from 1
                    for (var i = 0; i < headers.Length; i++)
                    {
                        // EPPlus cells are 1-based, hence i + 1: headers[0] goes to A1 and
                        // headers[39] goes to AN1.
                        worksheetVehicles.Cells[1, i + 1].Value = headers[i];
                        // The pattern is set to Solid before the colour, because EPPlus rejects a
                        // background colour on a cell whose fill has no pattern.
                        worksheetVehicles.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheetVehicles.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheetVehicles.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    // Dimension is the used range, which is A1:AN1 once the 40 headers are
                    // written. Column widths are therefore fitted to the header texts only.
                    worksheetVehicles.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    //Temp Tab =======================================================================

                    // Temp tab

                    var worksheetTemp = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription"));

                    // Option sheet for the first column. Its name uses the same resource as
                    // headers[0] without the " *", so a column and its option sheet carry the same
                    // title. Every option sheet below follows this pairing except the insurance
                    // company sheet.
                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        worksheetTemp.Cells[1, i + 1].Value = seconHeaders[i];
                        worksheetTemp.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheetTemp.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheetTemp.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    // The range fitted here is the vehicles sheet's Dimension, A1:AN1, applied to
                    // this sheet. It runs before any option value is written, so only the
                    // "options" header affects the width.
                    worksheetTemp.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    // Distinct drops repeated descriptions, so a text that several vehicle types
                    // share appears once in the list.
                    var transportVehicleTypeDescription = _transportVehicleTypeService.GetAllTransportVehicleTypes()
                     .Select(x => x.VehicleTypeDescription).Distinct().ToList();

                    // ToList always returns a list, so the case that matters is an empty one. With
                    // no values, the sheet keeps only its header row.
                    if (transportVehicleTypeDescription != null && transportVehicleTypeDescription.Count > 0)
                    {
                        for (var i = 0; i < transportVehicleTypeDescription.Count; i++)
                        {
                            // Row 1 holds the header, so values start at row 2. With three
                            // descriptions they fill A2, A3 and A4.
                            worksheetTemp.Cells[i + 2, 1].Value = transportVehicleTypeDescription[i];
                        }


                    }

                    // Option sheet for the vehicle ownership column, headers[2]. It uses the same
                    // layout: "options" in A1 and the values from A2.
                    var vehicleOwnerships = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.VehicleOwnershipId"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        vehicleOwnerships.Cells[1, i + 1].Value = seconHeaders[i];
                        vehicleOwnerships.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        vehicleOwnerships.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        vehicleOwnerships.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    vehicleOwnerships.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    // Takes the VehicleOwnershipType of each ownership record and merges equal
                    // texts before writing.
                    var vOwnerships = this._vehicleOwnershipService.GetVehicleOwnerships().Select(x => x.VehicleOwnershipType).Distinct().ToList();
                    if (vOwnerships != null && vOwnerships.Count > 0)
                    {
                        for (var i = 0; i < vOwnerships.Count; i++)
                        {
                            // Index i goes to row i + 2, so the last of n values lands in row n +
                            // 1.
                            vehicleOwnerships.Cells[i + 2, 1].Value = vOwnerships[i];
                        }


                    }

                    // Option sheet for the vehicle category column, headers[6].
                    var transportVehicleCategory = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleCategory"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        transportVehicleCategory.Cells[1, i + 1].Value = seconHeaders[i];
                        transportVehicleCategory.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        transportVehicleCategory.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        transportVehicleCategory.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    transportVehicleCategory.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    // The list is built from the CategoryDescription texts, so two categories with
                    // the same description share one row.
                    var tvCategories = this._transportVehicleCategoryService.GetAllTranportVehicleCategories().Select(x => x.CategoryDescription).Distinct().ToList();
                    if (tvCategories != null && tvCategories.Count > 0)
                    {
                        for (var i = 0; i < tvCategories.Count; i++)
                        {
                            transportVehicleCategory.Cells[i + 2, 1].Value = tvCategories[i];
                        }


                    }

                    // Option sheet for the licence owner column, headers[7].
                    var trasportLicenseOwner = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLicenseOwner"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        trasportLicenseOwner.Cells[1, i + 1].Value = seconHeaders[i];
                        trasportLicenseOwner.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        trasportLicenseOwner.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        trasportLicenseOwner.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    trasportLicenseOwner.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    // Licence owner names are merged by Distinct, so owners with identical names
                    // appear as one option.
                    var tvLicenseOwner = this._transportVehicleLicenseOwnerService.GetTransportVehicleLicenseOwners().Select(x => x.LicenseOwnerName).Distinct().ToList();
                    if (tvLicenseOwner != null && tvLicenseOwner.Count > 0)
                    {
                        for (var i = 0; i < tvLicenseOwner.Count; i++)
                        {
                            trasportLicenseOwner.Cells[i + 2, 1].Value = tvLicenseOwner[i];
                        }
                    }

                    // Option sheet for the fuel type column, headers[8].
                    var tranportFuelType = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleFuelType"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        tranportFuelType.Cells[1, i + 1].Value = seconHeaders[i];
                        tranportFuelType.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        tranportFuelType.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        tranportFuelType.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    tranportFuelType.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    // Lists each distinct FuelName once. An empty fuel type list leaves only the
                    // header in A1.
                    var fuelTypes = this._transportVehicleFuelTypeService.GetTransportVehicleFuelTypes().Select(x => x.FuelName).Distinct().ToList();
                    if (fuelTypes != null && fuelTypes.Count > 0)
                    {
                        for (var i = 0; i < fuelTypes.Count; i++)
                        {
                            tranportFuelType.Cells[i + 2, 1].Value = fuelTypes[i];
                        }
                    }

                    // Fetched once, before the three sheets that follow, and written to each of
                    // them. As a result, the chassis, air-conditioning and lift ownership sheets
                    // always list the same values in the same order.
                    var ownershipTypes = this._transportVehicleOwnershipTypeService.GetAllTransportVehicleOwnershipTypes().Select(x => x.OwnershipTypeName).Distinct().ToList();

                    // First of the three sheets fed from ownershipTypes. Its name matches the
                    // chassis ownership header, headers[10].
                    var chassisOwnership = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.ChassisOwnershipType"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        chassisOwnership.Cells[1, i + 1].Value = seconHeaders[i];
                        chassisOwnership.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        chassisOwnership.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        chassisOwnership.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    chassisOwnership.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    if (ownershipTypes != null && ownershipTypes.Count > 0)
                    {
                        for (var i = 0; i < ownershipTypes.Count; i++)
                        {
                            // Same placement as on the other option sheets: ownershipTypes[0] in
                            // A2.
                            chassisOwnership.Cells[i + 2, 1].Value = ownershipTypes[i];
                        }
                    }

                    // Second sheet fed from ownershipTypes, matching the air-conditioning
                    // ownership header, headers[11].
                    var airConOwnership = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.AirConOwnershipType"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        airConOwnership.Cells[1, i + 1].Value = seconHeaders[i];
                        airConOwnership.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        airConOwnership.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        airConOwnership.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    airConOwnership.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    if (ownershipTypes != null && ownershipTypes.Count > 0)
                    {
                        for (var i = 0; i < ownershipTypes.Count; i++)
                        {
                            airConOwnership.Cells[i + 2, 1].Value = ownershipTypes[i];
                        }
                    }

                    // Third sheet fed from ownershipTypes, matching the lift ownership header,
                    // headers[12].
                    var liftOwnership = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.LiftOwnershipType"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        liftOwnership.Cells[1, i + 1].Value = seconHeaders[i];
                        liftOwnership.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        liftOwnership.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        liftOwnership.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    liftOwnership.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    if (ownershipTypes != null && ownershipTypes.Count > 0)
                    {
                        for (var i = 0; i < ownershipTypes.Count; i++)
                        {
                            liftOwnership.Cells[i + 2, 1].Value = ownershipTypes[i];
                        }
                    }

                    // Option sheet for the toll type column, headers[13].
                    var tollType = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.TollType"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        tollType.Cells[1, i + 1].Value = seconHeaders[i];
                        tollType.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        tollType.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        tollType.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    tollType.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    // Toll type names are requested without a predicate in this call. The till,
                    // climate, lift and insurance lists further down instead pass an
                    // IsDeleted/IsActive filter.
                    var tellTypeNames = this._transportVehicleTollTypeService.GetAllTransportVehicleTollTypes().Select(x => x.TollTypeName).Distinct().ToList();
                    if (tellTypeNames != null && tellTypeNames.Count > 0)
                    {
                        for (var i = 0; i < tellTypeNames.Count; i++)
                        {
                            tollType.Cells[i + 2, 1].Value = tellTypeNames[i];
                        }
                    }

                    // Option sheet for the vehicle class column, headers[14].
                    var trasportVehicleClass = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClass"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        trasportVehicleClass.Cells[1, i + 1].Value = seconHeaders[i];
                        trasportVehicleClass.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        trasportVehicleClass.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        trasportVehicleClass.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    trasportVehicleClass.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    // Distinct class names from the class service, written from A2 down.
                    var vehicleClassNames = this._transportVehicleClassService.GetTransportVehicleClasses().Select(x => x.VehicleClassName).Distinct().ToList();
                    if (vehicleClassNames != null && vehicleClassNames.Count > 0)
                    {
                        for (var i = 0; i < vehicleClassNames.Count; i++)
                        {
                            trasportVehicleClass.Cells[i + 2, 1].Value = vehicleClassNames[i];
                        }
                    }

                    // The till, climate and lift groups each have Name, Model and Year columns,
                    // but only the Name column of each group gets an option sheet. Model and Year
                    // have no list in this workbook.
                    var transportVehicleTillNames = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleTillTypeName"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        transportVehicleTillNames.Cells[1, i + 1].Value = seconHeaders[i];
                        transportVehicleTillNames.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        transportVehicleTillNames.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        transportVehicleTillNames.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    transportVehicleTillNames.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    // The predicate keeps records whose IsDeleted is false and IsActive is true,
                    // so a till type that is deleted or inactive is never offered. Distinct then
                    // merges equal TillType texts.
                    var transportVehicleTills = this._transportVehicleService.GetTransportVehicleTillTypes(a => a.IsDeleted == false && a.IsActive).Select(a => a.TillType).Distinct().ToList();
                    if (transportVehicleTills != null && transportVehicleTills.Count > 0)
                    {
                        for (var i = 0; i < transportVehicleTills.Count; i++)
                        {
                            transportVehicleTillNames.Cells[i + 2, 1].Value = transportVehicleTills[i];
                        }
                    }

                    // Option sheet for the climate type name column, headers[21].
                    var transportVehicleClimateName = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleClimateTypeName"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        transportVehicleClimateName.Cells[1, i + 1].Value = seconHeaders[i];
                        transportVehicleClimateName.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        transportVehicleClimateName.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        transportVehicleClimateName.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    transportVehicleClimateName.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    // Uses the same IsDeleted/IsActive filter as the till list, then reduces the
                    // result to distinct ClimateType texts.
                    var transportVehicleClimateTypes = this._transportVehicleService.GetTransportVehicleClimateTypes(x => x.IsDeleted == false && x.IsActive).Select(a => a.ClimateType).Distinct().ToList();
                    if (transportVehicleClimateTypes != null && transportVehicleClimateTypes.Count > 0)
                    {
                        for (var i = 0; i < transportVehicleClimateTypes.Count; i++)
                        {
                            transportVehicleClimateName.Cells[i + 2, 1].Value = transportVehicleClimateTypes[i];
                        }
                    }

                    // Option sheet for the lift type name column, headers[24].
                    var transportVehicleLiftName = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleLiftTypeName"));

                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        transportVehicleLiftName.Cells[1, i + 1].Value = seconHeaders[i];
                        transportVehicleLiftName.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        transportVehicleLiftName.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        transportVehicleLiftName.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    transportVehicleLiftName.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    // Only active, non-deleted lift types pass the predicate, and each distinct
                    // LiftType text is written once.
                    var transportVehicleLiftTypes = this._transportVehicleService.GetTransportVehicleLiftTypes(x => x.IsDeleted == false && x.IsActive).Select(a => a.LiftType).Distinct().ToList();
                    if (transportVehicleLiftTypes != null && transportVehicleLiftTypes.Count > 0)
                    {
                        for (var i = 0; i < transportVehicleLiftTypes.Count; i++)
                        {
                            transportVehicleLiftName.Cells[i + 2, 1].Value = transportVehicleLiftTypes[i];
                        }
                    }

                    // TransportVehicleInsuranceCompanies

                    //InsuranceCompany 

                    var transportVehicleInsuranceCompany = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicleInsuranceCompany"));

                    // This sheet is named by its own resource rather than by a header key. The
                    // header row has four company-name columns (traffic insurance, insurance,
                    // commodity and inspection), and none of them shares this sheet's title.
                    for (var i = 0; i < seconHeaders.Length; i++)
                    {
                        transportVehicleInsuranceCompany.Cells[1, i + 1].Value = seconHeaders[i];
                        transportVehicleInsuranceCompany.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        transportVehicleInsuranceCompany.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        transportVehicleInsuranceCompany.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    // As on every option sheet, widths are fitted over the vehicles sheet's A1:AN1
                    // range before the company names are written.
                    transportVehicleInsuranceCompany.Cells[worksheetVehicles.Dimension.Address].AutoFitColumns();

                    // Filtered to active, non-deleted insurance companies. Equal
                    // InsuranceCompanyName texts are merged into one option.
                    var transportVehicleInsuranceNames = this._transportVehicleService.GetTransportVehicleInsuranceCompanies(x => x.IsDeleted == false && x.IsActive).Select(a => a.InsuranceCompanyName).Distinct().ToList();
                    if (transportVehicleInsuranceNames != null && transportVehicleInsuranceNames.Count > 0)
                    {
                        for (var i = 0; i < transportVehicleInsuranceNames.Count; i++)
                        {
                            // Company names start in A2 under the "options" header, in the order
                            // Distinct yields them.
                            transportVehicleInsuranceCompany.Cells[i + 2, 1].Value = transportVehicleInsuranceNames[i];
                        }
                    }
                    // Writes the whole workbook into the stream. Without this call the stream
                    // would stay empty and the method would return a zero-length array.
                    xlPackage.Save();
                }

                // MemoryStream.ToArray still returns the buffer after the stream is closed, so the
                // copy is safe here even though the package has already been disposed. The caller
                // receives a standalone byte array.
                return stream.ToArray();
            }

        }
    }
}
