-- Fuel bought on idle days (report NonWorkingFuelPurchase): fuel purchases of a vehicle on a day
-- it was out of service with a non-working status. Paged when PageSize is given.
DROP PROCEDURE IF EXISTS ReportView_NonWorkingFuelPurchaseList;
DELIMITER $$
CREATE PROCEDURE ReportView_NonWorkingFuelPurchaseList(IN StartDate datetime, IN EndDate datetime, IN Region text, IN Warehouse text,
  IN VehiclePlate text, IN Reason text, IN UserID int, IN PageSize int, IN PageNumber int)
BEGIN
  DECLARE skipRows int DEFAULT IF(PageSize IS NULL, 0, (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * PageSize);
  DECLARE takeRows int DEFAULT IFNULL(PageSize, 2147483647);
  SELECT vw.Region, vw.Warehouse, v.VehiclePlateNumber, f.TransactionDate, f.Volume AS FuelPurchase, f.TotalAmount AS FuelAmount,
         s.TransportVehicleStatusName AS Reason
  FROM FuelPurchase f
  JOIN TransportVehicle v ON v.Id = f.TransportVehicleId
  JOIN TransportVehicleDailyOutOfService o ON o.TransportVehicleId = v.Id AND DATE(o.NonWorkingDate) = DATE(f.TransactionDate)
  JOIN TransportVehicleStatus s ON s.Id = o.TransportVehicleStatusId AND s.IsWorking = 0
  JOIN ReportVehicleWarehouse vw ON vw.TransportVehicleId = v.Id
  WHERE f.IsDeleted = 0 AND f.TransactionDate BETWEEN StartDate AND EndDate
    AND (Region IS NULL OR FIND_IN_SET(vw.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(vw.Warehouse, Warehouse))
    AND (Reason IS NULL OR FIND_IN_SET(s.TransportVehicleStatusName, Reason))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(v.VehiclePlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, vw.WarehouseId)
  ORDER BY f.TransactionDate, v.VehiclePlateNumber
  LIMIT skipRows, takeRows;
END$$
DELIMITER ;
