-- Vehicle clearances (report VehicleClearance), from the view ReportClearanceBalance
-- (05_ReportViews.sql).
DROP PROCEDURE IF EXISTS ReportView_TransportVehicleClearanceList;
DROP PROCEDURE IF EXISTS ReportInfo_TransportVehicleClearanceList;
DROP PROCEDURE IF EXISTS ReportView_TransportVehicleClearanceListGroupByRegion;
DROP PROCEDURE IF EXISTS ReportInfo_TransportVehicleClearanceListGroupByRegion;
DROP PROCEDURE IF EXISTS ReportView_TransportVehicleClearanceListGroupByWarehouse;
DROP PROCEDURE IF EXISTS ReportInfo_TransportVehicleClearanceListGroupByWarehouse;
DELIMITER $$
-- The balances of the periods overlapping the range, one row per formula parameter value of a
-- balance (a balance without values gives one row): the 27 columns of the Excel export, then the
-- parameter's value and destination. IsRegisteredWarehouse tells whether that destination is
-- the vehicle's home warehouse.
CREATE PROCEDURE ReportView_TransportVehicleClearanceList(IN StartDate datetime, IN EndDate datetime, IN Region text, IN Warehouse text,
  IN VehiclePlate text, IN UserID int, IN PageSize int, IN PageNumber int)
BEGIN
  DECLARE skipRows int DEFAULT IF(PageSize IS NULL, 0, (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * PageSize);
  DECLARE takeRows int DEFAULT IFNULL(PageSize, 2147483647);
  SELECT x.ApprovedName, x.FromDate, x.ToDate, x.ClearanceAccount, x.VehicleOwnership, x.Company, x.LicenseOwnerName, x.CurrentWarehouse,
         x.Region, x.Warehouse, x.VehicleType, x.VehicleCategory, x.PlateNumber, x.Salary, x.TotalTransportCount, x.TotalFuelNeed,
         x.TotalFuelPurchased, x.TotalFuelDifference, x.SelectedFuelPurchased, x.SelectedFuelPurchasedFurthestKm, x.TotalClearanceAmount,
         x.Expenses, x.TotalActualKM, x.TotalExtraKM, x.FuelUnitPrice, x.MaxConsumptionRate, x.NonWorkingDaysCount,
         x.TransportVehicleClearanceId, IFNULL(d.TransportDestinationId = x.CurrentWarehouseId, 0) AS IsRegisteredWarehouse,
         d.FormulaParameterId, fp.FormulaParameterName, d.CalculatedValue, dd.DestinationName
  FROM ReportClearanceBalance x
  LEFT JOIN TransportVehicleClearanceBalanceDetail d ON d.TransportVehicleClearanceBalanceId = x.BalanceId AND d.IsDeleted = 0
  LEFT JOIN FormulaParameter fp ON fp.Id = d.FormulaParameterId
  LEFT JOIN TransportDestination dd ON dd.Id = d.TransportDestinationId
  WHERE x.FromDate <= EndDate AND x.ToDate >= StartDate
    AND (Region IS NULL OR FIND_IN_SET(x.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(x.Warehouse, Warehouse))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(x.PlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, x.WarehouseId)
  ORDER BY x.FromDate, x.PlateNumber, x.BalanceId, fp.FormulaParameterName, d.Id
  LIMIT skipRows, takeRows;
END$$

-- The totals of the same balances, each balance counted once.
CREATE PROCEDURE ReportInfo_TransportVehicleClearanceList(IN StartDate datetime, IN EndDate datetime, IN Region text, IN Warehouse text,
  IN VehiclePlate text, IN UserID int)
BEGIN
  SELECT COUNT(*) AS Count, IFNULL(SUM(x.Salary), 0) AS Salary, IFNULL(SUM(x.TotalTransportCount), 0) AS TotalTransportCount,
         IFNULL(SUM(x.TotalFuelNeed), 0) AS TotalFuelNeed, IFNULL(SUM(x.TotalFuelPurchased), 0) AS TotalFuelPurchased,
         IFNULL(SUM(x.TotalFuelDifference), 0) AS TotalFuelDifference, IFNULL(SUM(x.SelectedFuelPurchased), 0) AS SelectedFuelPurchased,
         IFNULL(SUM(x.TotalClearanceAmount), 0) AS TotalClearanceAmount, IFNULL(SUM(x.Expenses), 0) AS Expenses,
         IFNULL(SUM(x.TotalActualKM), 0) AS TotalActualKM, IFNULL(SUM(x.TotalExtraKM), 0) AS TotalExtraKM,
         IFNULL(SUM(x.NonWorkingDaysCount), 0) AS NonWorkingDaysCount
  FROM ReportClearanceBalance x
  WHERE x.FromDate <= EndDate AND x.ToDate >= StartDate
    AND (Region IS NULL OR FIND_IN_SET(x.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(x.Warehouse, Warehouse))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(x.PlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, x.WarehouseId);
END$$

-- The same balances summed per region, a page of them when PageSize is given.
CREATE PROCEDURE ReportView_TransportVehicleClearanceListGroupByRegion(IN StartDate datetime, IN EndDate datetime, IN Region text,
  IN Warehouse text, IN VehiclePlate text, IN UserID int, IN PageSize int, IN PageNumber int)
BEGIN
  DECLARE skipRows int DEFAULT IF(PageSize IS NULL, 0, (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * PageSize);
  DECLARE takeRows int DEFAULT IFNULL(PageSize, 2147483647);
  SELECT x.Region, SUM(x.TotalClearanceAmount) AS TotalClearanceAmount, SUM(x.TotalTransportCount) AS TotalTransportCount,
         SUM(x.TotalActualKM) AS TotalActualKM, SUM(x.TotalExtraKM) AS TotalExtraKM, SUM(x.Salary) AS Salary, SUM(x.Expenses) AS Expenses
  FROM ReportClearanceBalance x
  WHERE x.FromDate <= EndDate AND x.ToDate >= StartDate
    AND (Region IS NULL OR FIND_IN_SET(x.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(x.Warehouse, Warehouse))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(x.PlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, x.WarehouseId)
  GROUP BY x.Region ORDER BY x.Region
  LIMIT skipRows, takeRows;
END$$

CREATE PROCEDURE ReportInfo_TransportVehicleClearanceListGroupByRegion(IN StartDate datetime, IN EndDate datetime, IN Region text,
  IN Warehouse text, IN VehiclePlate text, IN UserID int)
BEGIN
  SELECT COUNT(DISTINCT x.Region) AS Count, IFNULL(SUM(x.TotalClearanceAmount), 0) AS TotalClearanceAmount
  FROM ReportClearanceBalance x
  WHERE x.FromDate <= EndDate AND x.ToDate >= StartDate
    AND (Region IS NULL OR FIND_IN_SET(x.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(x.Warehouse, Warehouse))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(x.PlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, x.WarehouseId);
END$$

-- The same balances summed per warehouse, a page of them when PageSize is given.
CREATE PROCEDURE ReportView_TransportVehicleClearanceListGroupByWarehouse(IN StartDate datetime, IN EndDate datetime, IN Region text,
  IN Warehouse text, IN VehiclePlate text, IN UserID int, IN PageSize int, IN PageNumber int)
BEGIN
  DECLARE skipRows int DEFAULT IF(PageSize IS NULL, 0, (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * PageSize);
  DECLARE takeRows int DEFAULT IFNULL(PageSize, 2147483647);
  SELECT x.Region, x.Warehouse, SUM(x.TotalClearanceAmount) AS TotalClearanceAmount, SUM(x.TotalTransportCount) AS TotalTransportCount,
         SUM(x.TotalActualKM) AS TotalActualKM, SUM(x.TotalExtraKM) AS TotalExtraKM, SUM(x.Salary) AS Salary, SUM(x.Expenses) AS Expenses
  FROM ReportClearanceBalance x
  WHERE x.FromDate <= EndDate AND x.ToDate >= StartDate
    AND (Region IS NULL OR FIND_IN_SET(x.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(x.Warehouse, Warehouse))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(x.PlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, x.WarehouseId)
  GROUP BY x.Region, x.Warehouse ORDER BY x.Region, x.Warehouse
  LIMIT skipRows, takeRows;
END$$

CREATE PROCEDURE ReportInfo_TransportVehicleClearanceListGroupByWarehouse(IN StartDate datetime, IN EndDate datetime, IN Region text,
  IN Warehouse text, IN VehiclePlate text, IN UserID int)
BEGIN
  SELECT COUNT(DISTINCT x.Warehouse) AS Count, IFNULL(SUM(x.TotalClearanceAmount), 0) AS TotalClearanceAmount
  FROM ReportClearanceBalance x
  WHERE x.FromDate <= EndDate AND x.ToDate >= StartDate
    AND (Region IS NULL OR FIND_IN_SET(x.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(x.Warehouse, Warehouse))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(x.PlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, x.WarehouseId);
END$$
DELIMITER ;
