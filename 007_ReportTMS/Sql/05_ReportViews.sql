-- Views the reports share: the waybills (Waybill, TransportOrderKMDifference,
-- FuelConsumptionRate, Settlement) and the clearance balances (VehicleClearance,
-- TransportVehicleAdvancePayment, ClearanceResult). Idempotent.

-- ReportWaybill: one row per waybill of a live order, in the Waybill report's Excel column
-- order. Stores are the route's stores; FurthestKM is the distance from the warehouse to the
-- farthest of them and ExtraKM what the vehicle drove beyond the round trip to it.
CREATE OR REPLACE VIEW ReportWaybill AS
SELECT DATE(wb.CreatedOn) AS WaybillDate, wb.CreatedOn AS WaybillTime, st.TransportOrderStatusDescription AS WaybillStatus,
       ro.TransportOrderNumber, wb.WaybillNumber, wt.WaybillTypeName, v.VehiclePlateNumber, vt.VehicleTypeDescription AS TransportVehicleType,
       vo.VehicleOwnershipType AS VehicleOwnership, ro.ServiceCode, wb.VehicleLeaveKM, wb.VehicleReturnKM,
       wb.VehicleReturnKM - wb.VehicleLeaveKM AS DifferenceKM, ro.Region, ro.Warehouse, tt.TransferTypeName AS TransferType,
       (SELECT GROUP_CONCAT(rs.Store ORDER BY rs.Store SEPARATOR ', ') FROM ReportRouteStore rs WHERE rs.TransportOrderVehicleId = ov.Id) AS Stores,
       GREATEST(IFNULL(wb.VehicleReturnKM - wb.VehicleLeaveKM, 0) - 2 * IFNULL((SELECT MAX(rs.Distance) FROM ReportRouteStore rs WHERE rs.TransportOrderVehicleId = ov.Id), 0), 0) AS ExtraKM,
       IFNULL((SELECT MAX(rs.Distance) FROM ReportRouteStore rs WHERE rs.TransportOrderVehicleId = ov.Id), 0) AS FurthestKM,
       CONCAT_WS(' ', u.FirstName, u.LastName) AS DriverName,
       (SELECT COUNT(*) FROM ReportRouteStore rs WHERE rs.TransportOrderVehicleId = ov.Id) AS StationCount,
       ro.WarehouseId, ro.RegionId, ro.CustomerId, ro.CustomerName, ro.TransferTypeId, wb.Id AS WaybillId, ov.Id AS TransportOrderVehicleId, ov.TransportVehicleId, ov.TrailerId
FROM TransportOrderWaybill wb
JOIN ReportOrder ro ON ro.TransportOrderId = wb.TransportOrderId
JOIN TransportOrderStatus st ON st.Id = ro.TransportOrderStatusId
JOIN TransportOrderVehicle ov ON ov.Id = wb.TransportOrderVehicleId
JOIN TransportVehicle v ON v.Id = ov.TransportVehicleId
JOIN TransportVehicleType vt ON vt.Id = v.TransportVehicleTypeId
LEFT JOIN VehicleOwnership vo ON vo.Id = v.VehicleOwnershipId
LEFT JOIN WaybillType wt ON wt.Id = wb.WaybillTypeId
LEFT JOIN TransferType tt ON tt.Id = ro.TransferTypeId
LEFT JOIN `User` u ON u.Id = ov.DriverUserId
WHERE wb.IsDeleted = 0;

-- ReportClearanceBalance: one row per clearance balance of a clearance period, with the vehicle
-- (by plate), its home warehouse, the wage in effect at the period's end (the vehicle's own, else
-- the most specific of its type, category and region) and the vehicle's expenses in the period.
CREATE OR REPLACE VIEW ReportClearanceBalance AS
SELECT b.Id AS BalanceId, c.Id AS TransportVehicleClearanceId, IF(c.IsApproved, 'Onaylandı', 'Onaylanmadı') AS ApprovedName,
       c.ClearanceFromDate AS FromDate, c.ClearanceToDate AS ToDate, c.TransportVehicleClearanceDate, a.Name AS ClearanceAccount,
       a.IntegrationNumber AS AccountingCode, a.Id AS CurrentAccountId, vo.VehicleOwnershipType AS VehicleOwnership, co.CompanyName AS Company,
       lo.LicenseOwnerName, vw.Warehouse AS CurrentWarehouse, vw.WarehouseId AS CurrentWarehouseId, cw.Id AS WarehouseId, cw.Name AS Warehouse,
       cw.Region, vt.VehicleTypeDescription AS VehicleType, vc.CategoryDescription AS VehicleCategory, b.PlateNumber,
       IFNULL((SELECT wg.Wage FROM TransportVehicleWage wg
               WHERE wg.IsDeleted = 0 AND wg.EffectiveDate <= c.ClearanceToDate
                 AND (wg.TransportVehicleId = v.Id OR wg.TransportVehicleId IS NULL
                      AND (wg.TransportVehicleTypeId IS NULL OR wg.TransportVehicleTypeId = v.TransportVehicleTypeId)
                      AND (wg.TransportVehicleCategoryId IS NULL OR wg.TransportVehicleCategoryId = v.TransportVehicleCategoryId)
                      AND (wg.RegionId IS NULL OR wg.RegionId = cw.RegionId))
               ORDER BY wg.TransportVehicleId IS NULL, (wg.TransportVehicleTypeId IS NOT NULL) + (wg.TransportVehicleCategoryId IS NOT NULL) + (wg.RegionId IS NOT NULL) DESC,
                        wg.EffectiveDate DESC LIMIT 1), 0) AS Salary,
       b.TotalTransferCount AS TotalTransportCount, IFNULL(b.TotalFuelNeed, 0) AS TotalFuelNeed, IFNULL(b.TotalFuelPurchased, 0) AS TotalFuelPurchased,
       IFNULL(b.TotalFuelPurchased, 0) - IFNULL(b.TotalFuelNeed, 0) AS TotalFuelDifference, IFNULL(b.SelectedFuelPurchased, 0) AS SelectedFuelPurchased,
       IFNULL(b.SelectedFuelPurchasedFurthestKm, 0) AS SelectedFuelPurchasedFurthestKm, b.TotalClearanceAmount,
       IFNULL((SELECT SUM(e.ExpenseAmount) FROM TransportVehicleExpense e WHERE e.IsDeleted = 0 AND e.TransportVehicleId = v.Id
               AND e.ExpenseDate BETWEEN c.ClearanceFromDate AND c.ClearanceToDate), 0) AS Expenses,
       IFNULL(b.TotalActualKM, 0) AS TotalActualKM, IFNULL(b.TotalExtraKM, 0) AS TotalExtraKM, IFNULL(b.FuelUnitPrice, 0) AS FuelUnitPrice,
       IFNULL(b.MaxConsumptionRate, 0) AS MaxConsumptionRate, b.NonWorkingDaysCount, v.Id AS TransportVehicleId, v.TransportVehicleCategoryId
FROM TransportVehicleClearanceBalance b
JOIN TransportVehicleClearance c ON c.Id = b.TransportVehicleClearanceId AND c.IsDeleted = 0
JOIN CurrentAccount a ON a.Id = b.CurrentAccountId
LEFT JOIN TransportVehicle v ON v.Id = IFNULL(c.TransportVehicleId, (SELECT v2.Id FROM TransportVehicle v2 WHERE v2.VehiclePlateNumber = b.PlateNumber AND v2.IsDeleted = 0 ORDER BY v2.Id LIMIT 1))
LEFT JOIN ReportVehicleWarehouse vw ON vw.TransportVehicleId = v.Id
LEFT JOIN ReportWarehouse cw ON cw.Id = IFNULL(c.TransportDestinationId, vw.WarehouseId)
LEFT JOIN TransportVehicleType vt ON vt.Id = v.TransportVehicleTypeId
LEFT JOIN TransportVehicleCategory vc ON vc.Id = v.TransportVehicleCategoryId
LEFT JOIN VehicleOwnership vo ON vo.Id = v.VehicleOwnershipId
LEFT JOIN TransportVehicleLicenseOwner lo ON lo.Id = v.TransportVehicleLicenseOwnerId
LEFT JOIN Company co ON co.Id = c.CompanyId
WHERE b.IsDeleted = 0;

