/*
 * Builds Excel workbooks in memory from customer clearance detail records and returns them as byte
 * arrays, using EPPlus packages over a MemoryStream. There are two layouts. The grouped layout is
 * shared by two public entry points: it writes a summary sheet of per-vehicle totals, split into
 * blocks by price type with subtotals and a grand total, then adds one detail sheet per plate. The
 * flat layout is used by two other entry points and writes every record as one row on a single
 * sheet. All header labels come from the localization service, and each header array must keep the
 * same order and length as the cell writes that follow it.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using CaldeTec.Core.Domain.Customers;
using System;
using System.Linq;
using CaldeTec.Services.Localization;

namespace CaldeTec.Services.ExportImport
{
    public partial class ExportManager : IExportManager
    {
        #region Export Methods

        /// <summary>
        /// Produces the grouped workbook. The summary sheet is added first, so it is the first tab,
        /// and one sheet per distinct plate follows it. Row and column counters are shared between
        /// the summary and detail passes and are reset before each use. The workbook is saved into
        /// the stream before its bytes are read. With an empty list, the summary holds only a grand
        /// total row of zeros and no detail sheets are added, because that row is written
        /// unconditionally.
        /// </summary>
        private byte[] Export_GARDAREX_EVE(IList<CustomerClearanceDetails> customerClearanceDetails)
        {
            // The package writes into this stream on Save, and the bytes are copied out after the
            // package block ends.
            using (MemoryStream stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    // Groups records by vehicle and pricing attributes, then sums each group into
                    // one summary row. TransferDistancePrice and UnitRateId are part of the key
                    // but are not projected, so one plate can produce several summary rows when
                    // those values differ. The query is deferred and is re-evaluated each time it
                    // is enumerated below. TotalTollFee adds the road, bridge and ferry tickets
                    // together. TotalKm uses ActualDistance, not DistanceAmount.
                    var _customerClearanceDetails = customerClearanceDetails
                        .GroupBy(c => new { c.TransportVehicleId, c.VehiclePlateNumber, c.VehicleType, c.VehicleCategory, c.PriceTypeName, c.TransferDistancePrice, c.UnitRateId })
                        .Select(g => new
                        {
                            TransportVehicleId = g.Key.TransportVehicleId,
                            VehiclePlate = g.Key.VehiclePlateNumber,
                            VehicleType = g.Key.VehicleType,
                            VehicleCategory = g.Key.VehicleCategory,
                            PriceTypeName = g.Key.PriceTypeName,
                            OrderCount = g.Count(),
                            TotalKm = g.Sum(c => c.ActualDistance),
                            TotalVehiclePrice = g.Sum(c => c.VehiclePrice),
                            TotalTollFee = g.Sum(c => c.RoadTicket + c.BridgeTicket + c.FerryTicket),
                            TotalPenalty = g.Sum(c => c.TrafficTicket),
                            StationBonus = g.Sum(c => c.WaybillStationBonus),
                            TotalSumAmount = g.Sum(c => c.TotalAmount),
                            TotalSettlementAmount = g.Sum(c => c.SettlementAmount),
                            StationCount = g.Sum(c => c.UnloadingTransportDestinationCount)
                        });

                    // Names the summary sheet from a localized resource. The sheets added later
                    // are named by plate number, and all sheet names in the workbook must differ.
                    var worksheet = xlPackage.Workbook.Worksheets.Add(_localizationService.GetResource("web.clearance.summary"));

                    // Fourteen summary columns. The data row, the subtotal row and the grand total
                    // row each write exactly fourteen values in this order, so a column added here
                    // must be added to all three.
                    var sheetHeaderString = new string[] {
                        _localizationService.GetResource("Web.UETDSTransportNotification.Fields.PlateNumber"),
                        _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                        _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory"),
                        _localizationService.GetResource("web.report.Total.Expedition"),
                        _localizationService.GetResource("web.report.Total.KM"),
                        _localizationService.GetResource("Web.TransportVehicleClearanceBalance.Fields.FuelUnitPrice"),
                        _localizationService.GetResource("web.toll"),
                        _localizationService.GetResource("web.pain.amount"),
                        _localizationService.GetResource("web.report.Station.Bonus"),
                        _localizationService.GetResource("web.total.station.count"),
                        _localizationService.GetResource("web.total.amount"),
                        _localizationService.GetResource("web.plate.special.price"),
                        _localizationService.GetResource("web.clearance.difference"),
                        _localizationService.GetResource("web.invoice.amount.to.be.issued")
                    };

                    // Each distinct price type name becomes its own block on the summary sheet. A
                    // null name forms a block too, because the filter below compares with ==.
                    var priceTypeNames = _customerClearanceDetails.Select(g => g.PriceTypeName).Distinct().ToList();

                    // Reused later by the detail sheets. The detail pass resets both counters, so
                    // the summary layout does not leak into it.
                    int rowIndex = 1;
                    int colIndex = 1;

                    // Running sums across all price type blocks. Each one is fed only from a
                    // block's subtotals after that block finishes.
                    decimal GrandTotalOrderCount = decimal.Zero;
                    decimal GrandTotalKm = decimal.Zero;
                    decimal GrandTotalTollFee = decimal.Zero;
                    decimal GrandTotalPenalty = decimal.Zero;
                    decimal GrandTotalSumAmount = decimal.Zero;
                    decimal GrandTotalPlatePrice = decimal.Zero;
                    decimal GrandTotalDiff = decimal.Zero;
                    decimal GrandTotalSettlementAmount = decimal.Zero;
                    decimal GrandTotalStationBonus = decimal.Zero;
                    int GrandTotalStationCount = 0;

                    // Each block takes one header row, one row per group, one subtotal row and one
                    // blank row. For example, a block with two groups starting at row 1 uses
                    // header 1, data 2–3, subtotal 4 and blank 5, and the next block's header
                    // lands on row 6.
                    foreach (var priceTypeName in priceTypeNames)
                    {
                        // The header is repeated at the top of every price type block, not only
                        // once for the sheet.
                        for (int i = 0; i < sheetHeaderString.Length; i++)
                        {
                            worksheet.Cells[rowIndex, i + 1].Value = sheetHeaderString[i];
                            worksheet.Cells[rowIndex, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                            worksheet.Cells[rowIndex, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                            worksheet.Cells[rowIndex, i + 1].Style.Font.Bold = true;
                        }
                        rowIndex++;

                        // Block subtotals are reset for each price type, so no value carries over
                        // from the previous block.
                        decimal _TotalOrderCount = decimal.Zero;
                        decimal _TotalKm = decimal.Zero;
                        decimal _TotalTollFee = decimal.Zero;
                        decimal _TotalPenalty = decimal.Zero;
                        decimal _TotalSumAmount = decimal.Zero;
                        decimal _TotalPlatePrice = decimal.Zero;
                        decimal _TotalDiff = decimal.Zero;
                        decimal _TotalSettlementAmount = decimal.Zero;
                        decimal _TotalStationBonus = decimal.Zero;
                        int _TotalStationCount = 0;

                        // Keeps the groups whose price type matches this block. Equality is
                        // ordinal string comparison, so names that differ only in case form
                        // separate blocks.
                        foreach (var groupItem in _customerClearanceDetails.Where(c => c.PriceTypeName == priceTypeName))
                        {
                            colIndex = 1;
                            // Unit price per group. When the price type equals the literal on this
                            // line, the price is settlement divided by the order count: 1200 over
                            // 4 orders gives 300. Otherwise it is settlement divided by km: 1200
                            // over 400 km gives 3. When TotalKm is zero the divisor becomes 1, so
                            // the full 1200 is shown. OrderCount comes from Count on a non-empty
                            // group, so it is at least 1 and that branch never divides by zero.
                            decimal vehicleBasePrice = !string.IsNullOrEmpty(groupItem.PriceTypeName) && groupItem.PriceTypeName.Equals("Sefer Fiyatı") ? groupItem.TotalSettlementAmount / groupItem.OrderCount : groupItem.TotalSettlementAmount / (groupItem.TotalKm == decimal.Zero ? decimal.One : groupItem.TotalKm);
                            // Difference between settlement and the plate-specific price, shown
                            // only when a plate price exists. Settlement 1000 with a plate price
                            // of 900 gives 100. A plate price of 0 or less gives 0 instead of the
                            // full 1000.
                            var plateDifference = groupItem.TotalVehiclePrice > decimal.Zero ? groupItem.TotalSettlementAmount - groupItem.TotalVehiclePrice : decimal.Zero;

                            // These fourteen writes follow the header order above. colIndex is
                            // reset to 1 at the start of each row.
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.VehiclePlate;
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.VehicleType;
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.VehicleCategory;
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.OrderCount;
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.TotalKm;
                            worksheet.Cells[rowIndex, colIndex++].Value = vehicleBasePrice;
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.TotalTollFee;
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.TotalPenalty;
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.StationBonus;
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.StationCount;
                            // The settlement column includes the station bonus, even though the
                            // bonus also has its own column.
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.TotalSettlementAmount + groupItem.StationBonus;
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.TotalVehiclePrice;
                            worksheet.Cells[rowIndex, colIndex++].Value = plateDifference;
                            // The invoice column is the summed TotalAmount plus the station bonus.
                            // For example, 5000 plus a bonus of 200 gives 5200.
                            worksheet.Cells[rowIndex, colIndex++].Value = groupItem.TotalSumAmount + groupItem.StationBonus;

                            _TotalOrderCount += groupItem.OrderCount;
                            _TotalKm += groupItem.TotalKm;
                            _TotalTollFee += groupItem.TotalTollFee;
                            _TotalPenalty += groupItem.TotalPenalty;
                            _TotalStationBonus += groupItem.StationBonus;
                            _TotalStationCount += groupItem.StationCount;

                            // These four totals add the same bonus-inclusive values written to the
                            // row cells, so each subtotal equals the sum of the column above it.
                            _TotalSettlementAmount += groupItem.TotalSettlementAmount + groupItem.StationBonus;
                            _TotalPlatePrice += groupItem.TotalVehiclePrice;
                            _TotalDiff += plateDifference;
                            _TotalSumAmount += groupItem.TotalSumAmount + groupItem.StationBonus;

                            rowIndex++;
                        }


                        // The positions of plate, type, category and unit price are left null.
                        // Per-row unit prices are ratios and are not summed here.
                        var subtotalRow = new object[]
                        {
                            _localizationService.GetResource("web.subtotal"),
                            null,
                            null,
                            _TotalOrderCount,
                            _TotalKm,
                            null,
                            _TotalTollFee,
                            _TotalPenalty,
                            _TotalStationBonus,
                            _TotalStationCount,
                            _TotalSettlementAmount,
                            _TotalPlatePrice,
                            _TotalDiff,
                            _TotalSumAmount
                        };

                        // The subtotal uses the same fill color and bold font as the header row.
                        for (int i = 0; i < subtotalRow.Length; i++)
                        {
                            worksheet.Cells[rowIndex, i + 1].Value = subtotalRow[i];
                            worksheet.Cells[rowIndex, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                            worksheet.Cells[rowIndex, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                            worksheet.Cells[rowIndex, i + 1].Style.Font.Bold = true;
                        }

                        // Adds this block's subtotals into the grand totals after the block is
                        // complete.
                        GrandTotalOrderCount += _TotalOrderCount;
                        GrandTotalKm += _TotalKm;
                        GrandTotalTollFee += _TotalTollFee;
                        GrandTotalPenalty += _TotalPenalty;
                        GrandTotalSettlementAmount += _TotalSettlementAmount;
                        GrandTotalPlatePrice += _TotalPlatePrice;
                        GrandTotalDiff += _TotalDiff;
                        GrandTotalSumAmount += _TotalSumAmount;
                        GrandTotalStationBonus += _TotalStationBonus;
                        GrandTotalStationCount += _TotalStationCount;

                        // The first step moves past the subtotal row and the second leaves a blank
                        // row before the next block's header.
                        rowIndex++;
                        rowIndex++;
                    }

                    // Written at the current rowIndex, which sits after the last block's blank
                    // row. With no blocks it lands on row 1.
                    var grandTotalRow = new object[]
                    {
                            _localizationService.GetResource("web.GRAND.TOTAL"),
                            null,
                            null,
                            GrandTotalOrderCount,
                            GrandTotalKm,
                            null,
                            GrandTotalTollFee,
                            GrandTotalPenalty,
                            GrandTotalStationBonus,
                            GrandTotalStationCount,
                            GrandTotalSettlementAmount,
                            GrandTotalPlatePrice,
                            GrandTotalDiff,
                            GrandTotalSumAmount
                    };


                    // Styled the same way as the header and subtotal rows.
                    for (int i = 0; i < grandTotalRow.Length; i++)
                    {
                        worksheet.Cells[rowIndex, i + 1].Value = grandTotalRow[i];
                        worksheet.Cells[rowIndex, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[rowIndex, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[rowIndex, i + 1].Style.Font.Bold = true;
                    }

                    // Dimension is never null here, because the grand total row is always written.
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();

                    // Twenty detail columns. The per-record writes below must match this order and
                    // count.
                    var detailSheetHeaderString = new string[] {
                        _localizationService.GetResource("Web.TransportVehicleClearance.Fields.TransportDestination"),
                        _localizationService.GetResource("web.transport.order"),
                        _localizationService.GetResource("Web.TransportDestinations.Fields.WaybillNumber"),
                        _localizationService.GetResource("Web.WaybillTypes.Fields.WaybillTypeName"),
                        _localizationService.GetResource("web.Transfer.Date"),
                        _localizationService.GetResource("Web.TransportDestinations.Fields.SearchCustomerLocationCode"),
                        _localizationService.GetResource("web.store.name"),
                        _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferType"),
                        _localizationService.GetResource("Web.TransportOrder.Fields.ContractorKm"),
                        _localizationService.GetResource("web.Calculation.Type"),
                        _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferPrice"),
                        _localizationService.GetResource("web.Plate.Special.Transfer.Price"),
                        _localizationService.GetResource("web.clearance.difference"),
                        _localizationService.GetResource("web.Highway.Toll"),
                        _localizationService.GetResource("web.Bridge.Fee"),
                        _localizationService.GetResource("web.Ferry.Fee"),
                        _localizationService.GetResource("web.pain.amount"),
                        _localizationService.GetResource("web.report.Station.Bonus"),
                        _localizationService.GetResource("web.report.Number.Stations"),
                        _localizationService.GetResource("Web.CustomerClearance.Fields.TotalClearanceAmount"),
                    };

                    // One detail sheet per distinct plate, taken from the raw records rather than
                    // from the grouped summary.
                    var vehicles = customerClearanceDetails.Select(c => c.VehiclePlateNumber).Distinct().ToArray();

                    for (int n = 0; n < vehicles.Length; n++)
                    {
                        var vehiclePlateNumber = vehicles[n];

                        // The plate number is used directly as the sheet name.
                        var dSheet = xlPackage.Workbook.Worksheets.Add(vehiclePlateNumber);

                        for (int i = 0; i < detailSheetHeaderString.Length; i++)
                        {
                            dSheet.Cells[1, i + 1].Value = detailSheetHeaderString[i];
                            dSheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                            dSheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                            dSheet.Cells[1, i + 1].Style.Font.Bold = true;
                        }

                        // Lists every original record for this plate, one row each, without
                        // grouping.
                        var list = customerClearanceDetails.Where(c => c.VehiclePlateNumber == vehiclePlateNumber).ToList();

                        // Row 1 holds the header. rowIndex is shared with the summary pass, so it
                        // is reset here for each sheet.
                        rowIndex = 2;

                        for (int i = 0; i < list.Count; i++)
                        {
                            colIndex = 1;

                            var clearanceDetails = list[i];

                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.Warehouse;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.TransportOrderNumber;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.WaybillNumber;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.WaybillType;
                            // Written as formatted text, so the cell holds a string and not an
                            // Excel date value.
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.TransportOrderDate.ToString("dd.MM.yyyy HH:mm");
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.CustomerLocationCode;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.DestinationName;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.TransferType;
                            // The detail sheets show DistanceAmount, while the summary's km total
                            // sums ActualDistance.
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.DistanceAmount;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.PriceTypeName;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.SettlementAmount;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.VehiclePrice;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.SettlementDiff;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.RoadTicket;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.BridgeTicket;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.FerryTicket;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.TrafficTicket;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.WaybillStationBonus;
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.UnloadingTransportDestinationCount;
                            // Adds the station bonus to the total, matching the invoice column on
                            // the summary sheet.
                            dSheet.Cells[rowIndex, colIndex++].Value = clearanceDetails.TotalAmount + clearanceDetails.WaybillStationBonus;

                            rowIndex++;
                        }

                        // The header row guarantees that Dimension is set, even for a plate with
                        // no other rows.
                        dSheet.Cells[dSheet.Dimension.Address].AutoFitColumns();
                    }

                    // Writes the workbook into the stream. ToArray afterwards would return no
                    // workbook data if this call were removed.
                    xlPackage.Save();
                }
                // Copies the saved bytes out of the stream.
                return stream.ToArray();
            }
        }


        /// <summary>
        /// Flat export: one sheet, one row per record in list order, with no grouping or totals. An
        /// empty list yields a sheet holding only the header row.
        /// </summary>
        public byte[] ExportSelnoniaCustomerClearanceDetailsToXlsx(IList<CustomerClearanceDetails> customerClearanceDetails)
        {
            // Twenty-five columns. Each record writes twenty-five values in this order, including
            // both DistanceAmount and ActualDistance.
            var sheetHeaderString = new string[] {
                _localizationService.GetResource("Web.TransportVehicleClearance.Fields.TransportDestination"),
                _localizationService.GetResource("web.transport.order"),
                _localizationService.GetResource("Web.TransportDestinations.Fields.WaybillNumber"),
                _localizationService.GetResource("Web.WaybillTypes.Fields.WaybillTypeName"),
                _localizationService.GetResource("web.Transfer.Date"),
                _localizationService.GetResource("Web.TransportOrders.Fields.ServiceCode"),
                _localizationService.GetResource("Web.UETDSTransportNotification.Fields.PlateNumber"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory"),
                _localizationService.GetResource("Web.TransportDestinations.Fields.SearchCustomerLocationCode"),
                _localizationService.GetResource("web.store.name"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferType"),
                _localizationService.GetResource("Web.TransportOrder.Fields.ContractorKm"),
                _localizationService.GetResource("web.Actual.Kilometers"),
                _localizationService.GetResource("web.Calculation.Type"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferPrice"),
                _localizationService.GetResource("web.Plate.Special.Transfer.Price"),
                _localizationService.GetResource("web.clearance.difference"),
                _localizationService.GetResource("web.Highway.Toll"),
                _localizationService.GetResource("web.Bridge.Fee"),
                _localizationService.GetResource("web.Ferry.Fee"),
                _localizationService.GetResource("web.pain.amount"),
                _localizationService.GetResource("web.report.Station.Bonus"),
                _localizationService.GetResource("web.report.Number.Stations"),
                _localizationService.GetResource("Web.CustomerClearance.Fields.TotalClearanceAmount"),
            };

            // The package saves into this stream, and the bytes are read after the package block.
            using (MemoryStream stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    // Uses a fixed sheet name, unlike the grouped export, which names sheets from
                    // resources and plates.
                    var worksheet = xlPackage.Workbook.Worksheets.Add("CustomerClearanceDetails");

                    for (int i = 0; i < sheetHeaderString.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = sheetHeaderString[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }

                    // Row 1 is the header, so data starts on row 2.
                    int rowIndex = 2;

                    for (int i = 0; i < customerClearanceDetails.Count; i++)
                    {
                        int columnIndex = 1;

                        var clearanceDetails = customerClearanceDetails[i];

                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.Warehouse;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.TransportOrderNumber;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.WaybillNumber;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.WaybillType;
                        // Written as formatted text, so the cell holds a string and not an Excel
                        // date value.
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.TransportOrderDate.ToString("dd.MM.yyyy HH:mm");
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.ServiceCode;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.VehiclePlateNumber;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.VehicleType;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.VehicleCategory;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.CustomerLocationCode;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.DestinationName;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.TransferType;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.DistanceAmount;
                        // Both distance fields are shown here, while the detail sheets of the
                        // grouped export show only DistanceAmount.
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.ActualDistance;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.PriceTypeName;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.SettlementAmount;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.VehiclePrice;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.SettlementDiff;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.RoadTicket;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.BridgeTicket;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.FerryTicket;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.TrafficTicket;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.WaybillStationBonus;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.UnloadingTransportDestinationCount;
                        // Adds the station bonus to the total, the same way the grouped export
                        // does.
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.TotalAmount + clearanceDetails.WaybillStationBonus;

                        rowIndex++;
                    }

                    // The header row always exists, so Dimension is set even when the list is
                    // empty.
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    xlPackage.Save();
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Delegates to the grouped export, so its output is the same as the EVE export for the
        /// same input.
        /// </summary>
        public byte[] ExportA101CustomerClearanceDetailsToXlsx(IList<CustomerClearanceDetails> customerClearanceDetails)
        {
            return Export_GARDAREX_EVE(customerClearanceDetails);
        }

        /// <summary>
        /// Writes the same twenty-five-column flat layout as the Selnonia export: one row per
        /// record on a single sheet with a fixed name.
        /// </summary>
        public byte[] ExportLORLAROCustomerClearanceDetailsToXlsx(IList<CustomerClearanceDetails> customerClearanceDetails)
        {
            // The order and count must match the twenty-five cell writes in the row loop below.
            var sheetHeaderString = new string[] {
                _localizationService.GetResource("Web.TransportVehicleClearance.Fields.TransportDestination"),
                _localizationService.GetResource("web.transport.order"),
                _localizationService.GetResource("Web.TransportDestinations.Fields.WaybillNumber"),
                _localizationService.GetResource("Web.WaybillTypes.Fields.WaybillTypeName"),
                _localizationService.GetResource("web.Transfer.Date"),
                _localizationService.GetResource("Web.TransportOrders.Fields.ServiceCode"),
                _localizationService.GetResource("Web.UETDSTransportNotification.Fields.PlateNumber"),
                _localizationService.GetResource("Web.TransportVehicles.Fields.TransportVehicleType"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransportVehicleCategory"),
                _localizationService.GetResource("Web.TransportDestinations.Fields.SearchCustomerLocationCode"),
                _localizationService.GetResource("web.store.name"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferType"),
                _localizationService.GetResource("Web.TransportOrder.Fields.ContractorKm"),
                _localizationService.GetResource("web.Actual.Kilometers"),
                _localizationService.GetResource("web.Calculation.Type"),
                _localizationService.GetResource("Web.CustomerRateCard.Fields.TransferPrice"),
                _localizationService.GetResource("web.Plate.Special.Transfer.Price"),
                _localizationService.GetResource("web.clearance.difference"),
                _localizationService.GetResource("web.Highway.Toll"),
                _localizationService.GetResource("web.Bridge.Fee"),
                _localizationService.GetResource("web.Ferry.Fee"),
                _localizationService.GetResource("web.pain.amount"),
                _localizationService.GetResource("web.report.Station.Bonus"),
                _localizationService.GetResource("web.report.Number.Stations"),
                _localizationService.GetResource("Web.CustomerClearance.Fields.TotalClearanceAmount"),
            };

            using (MemoryStream stream = new MemoryStream())
            {
                using (var xlPackage = new ExcelPackage(stream))
                {
                    // Uses a fixed sheet name. The header takes row 1 and data starts on row 2.
                    var worksheet = xlPackage.Workbook.Worksheets.Add("CustomerClearanceDetails");

                    for (int i = 0; i < sheetHeaderString.Length; i++)
                    {
                        worksheet.Cells[1, i + 1].Value = sheetHeaderString[i];
                        worksheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(184, 204, 228));
                        worksheet.Cells[1, i + 1].Style.Font.Bold = true;
                    }

                    int rowIndex = 2;

                    for (int i = 0; i < customerClearanceDetails.Count; i++)
                    {
                        int columnIndex = 1;

                        var clearanceDetails = customerClearanceDetails[i];

                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.Warehouse;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.TransportOrderNumber;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.WaybillNumber;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.WaybillType;
                        // Written as formatted text, so the cell holds a string and not an Excel
                        // date value.
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.TransportOrderDate.ToString("dd.MM.yyyy HH:mm");
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.ServiceCode;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.VehiclePlateNumber;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.VehicleType;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.VehicleCategory;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.CustomerLocationCode;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.DestinationName;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.TransferType;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.DistanceAmount;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.ActualDistance;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.PriceTypeName;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.SettlementAmount;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.VehiclePrice;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.SettlementDiff;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.RoadTicket;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.BridgeTicket;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.FerryTicket;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.TrafficTicket;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.WaybillStationBonus;
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.UnloadingTransportDestinationCount;
                        // Adds the station bonus to the total, as the other exports do.
                        worksheet.Cells[rowIndex, columnIndex++].Value = clearanceDetails.TotalAmount + clearanceDetails.WaybillStationBonus;

                        rowIndex++;
                    }

                    // The header row always exists, so Dimension is set even when the list is
                    // empty.
                    worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
                    xlPackage.Save();
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Delegates to the grouped export, so its output is the same as the A101 export for the
        /// same input.
        /// </summary>
        public byte[] ExportEVECustomerClearanceDetailsToXlsx(IList<CustomerClearanceDetails> customerClearanceDetails)
        {
            return Export_GARDAREX_EVE(customerClearanceDetails);
        }

        #endregion
    }
}
