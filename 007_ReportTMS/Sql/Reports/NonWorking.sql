-- Idle vehicles (report NonWorking): the days vehicles were out of service with a non-working
-- status, with the vehicle's home warehouse and its current account on that day.
DROP PROCEDURE IF EXISTS ReportView_NonWorkingList;
DELIMITER $$
CREATE PROCEDURE ReportView_NonWorkingList(IN StartDate datetime, IN EndDate datetime, IN Region text, IN Warehouse text,
  IN Reason text, IN VehiclePlate text, IN UserID int)
BEGIN
  SELECT vw.Region, vw.Warehouse, o.NonWorkingDate, v.VehiclePlateNumber, s.TransportVehicleStatusName AS Reason,
         ReportVehicleCurrentAccount(v.Id, o.NonWorkingDate) AS CurrentAccountName
  FROM TransportVehicleDailyOutOfService o
  JOIN TransportVehicle v ON v.Id = o.TransportVehicleId
  JOIN TransportVehicleStatus s ON s.Id = o.TransportVehicleStatusId
  JOIN ReportVehicleWarehouse vw ON vw.TransportVehicleId = v.Id
  WHERE o.NonWorkingDate BETWEEN StartDate AND EndDate AND s.IsWorking = 0 AND v.IsDeleted = 0
    AND (Region IS NULL OR FIND_IN_SET(vw.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(vw.Warehouse, Warehouse))
    AND (Reason IS NULL OR FIND_IN_SET(s.TransportVehicleStatusName, Reason))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(v.VehiclePlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, vw.WarehouseId)
  ORDER BY o.NonWorkingDate, vw.Warehouse, v.VehiclePlateNumber;
END$$
DELIMITER ;
