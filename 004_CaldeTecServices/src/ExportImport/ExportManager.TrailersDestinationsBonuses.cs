/*
 * Builds Excel (.xlsx) workbooks in memory with EPPlus and returns them as byte arrays for three
 * exports: trailers split into one sheet per destination name, transport destinations on a single
 * sheet, and an empty bonus import template with lookup sheets. Each method follows the same path.
 * It creates an ExcelPackage over a MemoryStream and writes a bold, shaded header row from
 * localized resource strings. It fills data from row 2 down, calls Save, and then reads the
 * stream's bytes. Header text and some cell values come from _localizationService, so the output
 * follows the current language. The trailer and destination exports dereference navigation
 * properties directly, so callers must pass entities with those properties loaded; the bonus
 * template gets its lookup values from injected services.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;
using OfficeOpenXml;
using System.Drawing;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Payments;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Common;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Users;
using Newtonsoft.Json;
using CaldeTec.Data;

namespace CaldeTec.Services.ExportImport
{
    /// <summary>
    /// Export manager
    /// </summary>
    public partial class ExportManager : IExportManager
    {
        /// <summary>
        /// Produces one worksheet per distinct destination name, each holding only that
        /// destination's trailers, or a single header-only sheet when the list is empty.
        /// </summary>
        public byte[] ExportTrailersToXlsx(IList<Trailer> trailers)
        {
            // Resource keys are resolved once per export and reused as the header row of every
            // sheet; there are seven of them.
            var headers = new[] {
                _localizationService.GetResource("Web.Trailers.Fields.PlateNumber"),
                _localizationService.GetResource("Web.Trailers.Fields.OwnerCompany"),
                _localizationService.GetResource("Web.Trailers.Fields.Brand"),
                _localizationService.GetResource("Web.Trailers.Fields.VehicleModel"),
                _localizationService.GetResource("Web.Trailers.Fields.TrailerType"),
                _localizationService.GetResource("Web.Trailers.Fields.TransportDestination"),
                _localizationService.GetResource("Web.Trailers.Fields.VehicleOwnership")
            };
            // The whole workbook is built in this memory stream; nothing is written to disk.
            using (var stream = new MemoryStream())
            {
                using (var excelPackage = new ExcelPackage(stream))
                {
                    // Each distinct office name becomes one sheet, so this list fixes both how
                    // many sheets there are and their order. Distinct matters because adding a
                    // worksheet whose name already exists makes EPPlus throw. Every trailer must
                    // have a TransportDestination, or this line throws.
                    var destinations = trailers.Select(x => x.TransportDestination.DestinationName).Distinct().ToArray();

                    for (int d = 0; d < destinations.Length; d++)
                    {
                        var transportDestination = destinations[d];
                        // The sheet is named after the destination, so the sheet tab is the only
                        // place the grouping shows apart from the office column.
                        var sheet = excelPackage.Workbook.Worksheets.Add(transportDestination);

                        // Row 1 holds the headers, and EPPlus cell indexes start at 1, hence i +
                        // 1.
                        for (int i = 0; i < headers.Length; i++)
                        {
                            sheet.Cells[1, i + 1].Value = headers[i];
                            sheet.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                            sheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                            sheet.Cells[1, i + 1].Style.Font.Bold = true;
                        }

                        // The full list is filtered again for every sheet, so each trailer appears
                        // on exactly one sheet, the one for its own destination name; the work
                        // grows with sheets × trailers.
                        var rows = trailers.Where(x => x.TransportDestination.DestinationName == transportDestination);
                        // Data starts on row 2, under the header row.
                        var row = 2;
                        foreach (var trailer in rows)
                        {
                            // Each write uses column and then increments it, so cell order follows
                            // the order of the statements below; inserting a statement shifts
                            // every later column.
                            var column = 1;
                            //Plaka
                            sheet.Cells[row, column++].Value = trailer.PlateNumber;
                            //Sahibi Firma
                            sheet.Cells[row, column++].Value = trailer.OwnerCompany.CompanyName;
                            //Marka
                            sheet.Cells[row, column++].Value = trailer.BrandId.HasValue ? trailer.Brand.BrandName : string.Empty;
                            //Model
                            sheet.Cells[row, column++].Value = string.Empty;
                            //Dorse Tipi
                            sheet.Cells[row, column++].Value = trailer.TrailerTypeId.HasValue ? trailer.TrailerType.TrailerTypeName : string.Empty;
                            //Bulunduğu Ofis
                            sheet.Cells[row, column++].Value = trailer.TransportDestination.DestinationName;
                            //Mülkiyet Durumu
                            sheet.Cells[row, column++].Value = trailer.VehicleOwnership.VehicleOwnershipType;
                            //Araç Durumu
                            sheet.Cells[row, column++].Value = trailer.IsActive ? _localizationService.GetResource("Web.Common.Fields.Active") : _localizationService.GetResource("web.common.Passive");
                            //Silinmiş mi
                            sheet.Cells[row, column++].Value = trailer.IsDeleted ? _localizationService.GetResource("Web.Common.Fields.IsDeleted") : _localizationService.GetResource("web.common.Not.Deleted");

                            row++;
                        }

                        // Dimension is the used range, never null here because the header row was
                        // written; AutoFitColumns sizes every column to its widest cell.
                        sheet.Cells[sheet.Dimension.Address].AutoFitColumns();
                    }
                    // When trailers is empty, the loop adds no sheets; EPPlus cannot save a
                    // workbook without a worksheet, so a plain header-only sheet is added.
                    if (excelPackage.Workbook.Worksheets.Count == 0)
                    {
                        var emptySheet = excelPackage.Workbook.Worksheets.Add("Trailers");
                        for (int i = 0; i < headers.Length; i++)
                            emptySheet.Cells[1, i + 1].Value = headers[i];
                    }
                    // Save writes the package into the memory stream; ToArray below then returns
                    // those bytes after the package is disposed.
                    excelPackage.Save();
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Writes every destination to one sheet. _regions resolves region names by Id,
        /// transportDestinationParents links a destination to its parent ids, and
        /// transportDestinationWarehouse supplies the parent destinations themselves.
        /// </summary>
        public byte[] ExportTransportDestinationsToXlsx(IList<TransportDestination> transportDestinations, List<Core.Domain.Regions.Region> _regions, List<TransportDestination> transportDestinationWarehouse, List<TransportDestinationParent> transportDestinationParents)
        {
            var headers = new[] {
                _localizationService.GetResource("Web.TransportDestinations.Fields.TransportDestinationType"),
                _localizationService.GetResource("Web.TransportRequestDestinationMaterial.Fields.TransportDestination"),
                _localizationService.GetResource("Web.TransportDestinations.Fields.CustomerLocationCode"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.Customer"),
                _localizationService.GetResource("web.Loading.Unloading.Point"),
                _localizationService.GetResource("web.transportdestinations.fields.destinationname"),
                _localizationService.GetResource("Web.TransportDestinations.Fields.Address"),
                _localizationService.GetResource("Web.Companies.Fields.Country"),
                _localizationService.GetResource("Web.FuelConsumptionRate.Fields.RegionName"),
                _localizationService.GetResource("Web.Users.Fields.City"),
                _localizationService.GetResource("Web.Users.Fields.Town"),
                _localizationService.GetResource("Web.Common.Fields.Longitude"),
                _localizationService.GetResource("Web.Common.Fields.Latitude")
            };
            using (var stream = new MemoryStream())
            {
                using (var excelPackage = new ExcelPackage(stream))
                {
                    // A single sheet, so the workbook always has at least one worksheet and Save
                    // works even for an empty list.
                    var sheet = excelPackage.Workbook.Worksheets.Add(_localizationService.GetResource("web.transportdestinations"));

                    for (int i = 0; i < headers.Length; i++)
                    {
                        sheet.Cells[1, i + 1].Value = headers[i];
                        sheet.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        sheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        sheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    var row = 2;
                    // These buffers are declared outside the loop but reset for each row, so one
                    // destination's text never carries into the next.
                    string regions = "";
                    string destinations = "";
                    string type = "";
                    foreach (var cardData in transportDestinations)
                    {
                        destinations = "";
                        regions = "";
                        // Region names are joined with commas; for regions with ids 1 and 2 named
                        // A and B the cell reads "A,B". First throws if a region id is not in
                        // _regions.
                        if (cardData.Regions != null && cardData.Regions.Count > 0)
                        {
                            foreach (var itemRegion in cardData.Regions)
                            {
                                regions += _regions.First(a => a.Id == itemRegion.Id).Name;
                                // The comma is skipped only for the last element, found by
                                // comparing against Last().
                                if (cardData.Regions.Last() != itemRegion) { regions += ","; }
                            }
                        }

                        // The parent column stays empty unless both lists are non-empty and at
                        // least one link row points at this destination.
                        if (transportDestinationWarehouse != null && transportDestinationWarehouse.Count > 0 && transportDestinationParents != null && transportDestinationParents.Any(a => a.TransportDestinationId == cardData.Id))
                        {
                            var parentlist = transportDestinationParents.Where(a => a.TransportDestinationId == cardData.Id).ToList();
                            foreach (var itemParent in parentlist)
                            {
                                // Links whose parent id is not in the warehouse list produce no
                                // text, but the separator below is added whether or not the parent
                                // was found.
                                var destinationParent = transportDestinationWarehouse.FirstOrDefault(a => a.Id == itemParent.ParentTransportDestinationId);

                                if (destinationParent != null)
                                {
                                    // Example: a parent with code K1, name Depot, town T and city
                                    // C becomes "K1 - Depot (T / C)"; without a code it is "Depot
                                    // (T / C)". Town and City must be loaded.
                                    destinations += string.Format("{0}{1} ({2} / {3})",
                                        !string.IsNullOrWhiteSpace(destinationParent.CustomerLocationCode) ? destinationParent.CustomerLocationCode + " - " : string.Empty,
                                        destinationParent.DestinationName, destinationParent.Town.TownName,
                                        destinationParent.City.CityName);
                                }

                                if (parentlist.Last() != itemParent) { destinations += ","; }
                            }
                        }

                        type = "";
                        // Both flags give the combined label, one flag gives its own label, and
                        // neither leaves the cell empty.
                        if (cardData.IsUnloadingDestination && cardData.IsLoadingDestination)
                        {
                            type = _localizationService.GetResource("web.Loading.and.Unloading.Point");
                        }
                        else if (cardData.IsLoadingDestination)
                        {
                            type = _localizationService.GetResource("Web.TransportRequestDestination.Type.Fields.IsLoadingDestination");
                        }
                        else if (cardData.IsUnloadingDestination)
                        {
                            type = _localizationService.GetResource("web.transportdestinations.fields.isunloadingdestination");
                        }

                        // Cells follow the header order; Longitude is written before Latitude to
                        // match it.
                        var column = 1;
                        // TransportDestinationType, Customer, Country, City and Town are
                        // dereferenced without checks, so each must be loaded for every
                        // destination.
                        sheet.Cells[row, column++].Value = cardData.TransportDestinationType.DestinationTypeName;
                        sheet.Cells[row, column++].Value = destinations;
                        sheet.Cells[row, column++].Value = cardData.CustomerLocationCode;
                        sheet.Cells[row, column++].Value = cardData.Customer.CustomerName;
                        sheet.Cells[row, column++].Value = type;
                        sheet.Cells[row, column++].Value = cardData.DestinationName;
                        sheet.Cells[row, column++].Value = cardData.Address;
                        sheet.Cells[row, column++].Value = cardData.Country.CountryName;
                        sheet.Cells[row, column++].Value = regions;
                        sheet.Cells[row, column++].Value = cardData.City.CityName;
                        sheet.Cells[row, column++].Value = cardData.Town.TownName;
                        sheet.Cells[row, column++].Value = cardData.Longitude;
                        sheet.Cells[row, column++].Value = cardData.Latitude;
                        row++;
                    }
                    // The header row keeps Dimension non-null even when no destinations were
                    // written.
                    sheet.Cells[sheet.Dimension.Address].AutoFitColumns();
                    excelPackage.Save();
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Builds an import template with no data rows: a bonus sheet with headers only, followed
        /// by five lookup sheets listing the allowed values for some of its columns.
        /// </summary>
        public byte[] ExportBonusTemplatesToXlsx()
        {
            var bonusHeaders = new[] {
                _localizationService.GetResource("Web.Bonus.Fields.Name"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferType"),
                _localizationService.GetResource("Web.Bonus.Fields.Search.BonusType"),
                _localizationService.GetResource("Web.Bonus.Fields.TransportDestination"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory"),
                _localizationService.GetResource("Web.Trailers.Fields.Comment"),
                _localizationService.GetResource("Web.Bonus.Fields.StartDate"),
                _localizationService.GetResource("Web.Bonus.Fields.EndDate"),
                _localizationService.GetResource("Web.BonusAmount.UpperBound"),
                _localizationService.GetResource("Web.BonusAmount.PortionAmount")
            };

            // Every lookup sheet has this single header in A1 and its values in column A from row
            // 2.
            var lookupsHeaders = new[]
            {
                _localizationService.GetResource("web.common.options")
            };

            using (var stream = new MemoryStream())
            {
                // Sheet names come from resources, and EPPlus rejects duplicate names, so these
                // resources must resolve to different texts.
                using (var excelPackage = new ExcelPackage(stream))
                {
                    //BonusData
                    var sheetBonus = excelPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.BonusDetail.Fields.Bonus"));
                    for (int i = 0; i < bonusHeaders.Length; i++)
                    {
                        sheetBonus.Cells[1, i + 1].Value = bonusHeaders[i];
                        sheetBonus.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        sheetBonus.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        sheetBonus.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    // Only the header row exists here, so columns are sized to the header text.
                    sheetBonus.Cells[sheetBonus.Dimension.Address].AutoFitColumns();

                    //BonusData - Lookups (TransferType)
                    var sheetBonusLookupsTransferType = excelPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.CustomerRateCard.Fields.TransferType"));
                    for (int i = 0; i < lookupsHeaders.Length; i++)
                    {
                        sheetBonusLookupsTransferType.Cells[1, i + 1].Value = lookupsHeaders[i];
                        sheetBonusLookupsTransferType.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        sheetBonusLookupsTransferType.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        sheetBonusLookupsTransferType.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    sheetBonusLookupsTransferType.Cells[sheetBonus.Dimension.Address].AutoFitColumns();
                    // Names are deduplicated, so two transfer types that share a name give one
                    // option.
                    var transferTypes = _transferTypeService.GetAllTransferTypes().Select(a => a.TransferTypeName).Distinct().ToList();
                    if (transferTypes != null && transferTypes.Count > 0)
                    {
                        for (int i = 0; i < transferTypes.Count; i++)
                        {
                            // Values begin on row 2, under the options header.
                            sheetBonusLookupsTransferType.Cells[i + 2, 1].Value = transferTypes[i];
                        }
                    }

                    //BonusData - Lookups (BonusType)
                    var sheetBonusLookupsBonusType = excelPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.Bonus.Fields.Search.BonusType"));
                    for (int i = 0; i < lookupsHeaders.Length; i++)
                    {
                        sheetBonusLookupsBonusType.Cells[1, i + 1].Value = lookupsHeaders[i];
                        sheetBonusLookupsBonusType.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        sheetBonusLookupsBonusType.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        sheetBonusLookupsBonusType.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    sheetBonusLookupsBonusType.Cells[sheetBonus.Dimension.Address].AutoFitColumns();
                    // Bonus type names are deduplicated the same way; the arguments are passed
                    // exactly as shown.
                    var bonusTypes = _bonusTypeService.GetBonusTypeList(null, null, null, false, null, null).Select(a => a.Name).Distinct().ToList();
                    if (bonusTypes != null && bonusTypes.Count > 0)
                    {
                        for (int i = 0; i < bonusTypes.Count; i++)
                        {
                            sheetBonusLookupsBonusType.Cells[i + 2, 1].Value = bonusTypes[i];
                        }
                    }

                    //BonusData - Lookups (Transport Destination)
                    var sheetBonusLookupsTransportDestination = excelPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.Bonus.Fields.TransportDestination"));
                    for (int i = 0; i < lookupsHeaders.Length; i++)
                    {
                        sheetBonusLookupsTransportDestination.Cells[1, i + 1].Value = lookupsHeaders[i];
                        sheetBonusLookupsTransportDestination.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        sheetBonusLookupsTransportDestination.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        sheetBonusLookupsTransportDestination.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    sheetBonusLookupsTransportDestination.Cells[sheetBonus.Dimension.Address].AutoFitColumns();
                    // Only destinations flagged as loading points are offered, and they are not
                    // deduplicated.
                    var transportDestinations = _transportDestinationService.GetAllTransportDestinations(null, null, null, null, null, null, null, null, null, null, null, null, null).Where(a => a.IsLoadingDestination).ToList();
                    if (transportDestinations != null && transportDestinations.Count > 0)
                    {
                        for (int i = 0; i < transportDestinations.Count; i++)
                        {
                            // Options read "code - name" when a customer location code exists,
                            // otherwise just the name; this is the parent format of the
                            // destination export without the town and city.
                            var destinationOption = string.Format("{0}{1}", !string.IsNullOrWhiteSpace(transportDestinations[i].CustomerLocationCode) ? transportDestinations[i].CustomerLocationCode + " - " : string.Empty
                                , transportDestinations[i].DestinationName);
                            sheetBonusLookupsTransportDestination.Cells[i + 2, 1].Value = destinationOption;
                        }
                    }

                    //BonusData - Lookups (TransportVehicleType&Category)
                    var sheetBonusLookupsTransportVehicleType = excelPackage.Workbook.Worksheets.Add(_localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription"));
                    for (int i = 0; i < lookupsHeaders.Length; i++)
                    {
                        sheetBonusLookupsTransportVehicleType.Cells[1, i + 1].Value = lookupsHeaders[i];
                        sheetBonusLookupsTransportVehicleType.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        sheetBonusLookupsTransportVehicleType.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        sheetBonusLookupsTransportVehicleType.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    sheetBonusLookupsTransportVehicleType.Cells[sheetBonus.Dimension.Address].AutoFitColumns();
                    // Vehicle type descriptions are deduplicated before listing; the service
                    // arguments are passed as shown.
                    var transportVehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes(null, null, null, false, true).Select(a => a.VehicleTypeDescription).Distinct().ToList();
                    if (transportVehicleTypes != null && transportVehicleTypes.Count > 0)
                    {
                        for (int i = 0; i < transportVehicleTypes.Count; i++)
                        {
                            sheetBonusLookupsTransportVehicleType.Cells[i + 2, 1].Value = transportVehicleTypes[i];
                        }
                    }

                    // The category sheet is also named from a resource that is not the one used
                    // for the category header column.
                    var sheetBonusLookupsTransportVehicleCategory = excelPackage.Workbook.Worksheets.Add(
                            _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleCategory"));
                    for (int i = 0; i < lookupsHeaders.Length; i++)
                    {
                        sheetBonusLookupsTransportVehicleCategory.Cells[1, i + 1].Value = lookupsHeaders[i];
                        sheetBonusLookupsTransportVehicleCategory.Cells[1, i + 1].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        sheetBonusLookupsTransportVehicleCategory.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        sheetBonusLookupsTransportVehicleCategory.Cells[1, i + 1].Style.Font.Bold = true;
                    }
                    sheetBonusLookupsTransportVehicleCategory.Cells[sheetBonus.Dimension.Address].AutoFitColumns();
                    // Category descriptions are deduplicated, so shared descriptions yield one
                    // option.
                    var transportVehicleCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().Select(a => a.CategoryDescription).Distinct().ToList();
                    if (transportVehicleCategories != null && transportVehicleCategories.Count > 0)
                    {
                        for (int i = 0; i < transportVehicleCategories.Count; i++)
                        {
                            sheetBonusLookupsTransportVehicleCategory.Cells[i + 2, 1].Value = transportVehicleCategories[i];
                        }
                    }
                    // Save writes all six sheets, the bonus sheet first and the lookup sheets in
                    // the order they were added.
                    excelPackage.Save();
                }
                return stream.ToArray();
            }
        }
    }
}
