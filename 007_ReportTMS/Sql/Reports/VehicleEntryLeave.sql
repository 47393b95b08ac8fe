-- Fleet entries and leaves (report VehicleEntryLeave): vehicles whose entry date lies in the
-- entry range and whose leave date lies in the leave range; an open bound does not limit.
DROP PROCEDURE IF EXISTS ReportView_VehicleEntryLeaveList;
DELIMITER $$
CREATE PROCEDURE ReportView_VehicleEntryLeaveList(IN VehicleEntryStartDate datetime, IN VehicleEntryEndDate datetime,
  IN VehicleLeaveStartDate datetime, IN VehicleLeaveEndDate datetime, IN Region text, IN Warehouse text, IN UserID int)
BEGIN
  SELECT vw.Region, vw.Warehouse, v.VehiclePlateNumber, t.VehicleTypeDescription AS VehicleType, c.CategoryDescription AS VehicleCategory,
         v.VehicleEntryDate, v.VehicleLeaveDate, v.LeaveReason, ReportVehicleCurrentAccount(v.Id, IFNULL(v.VehicleLeaveDate, NOW())) AS CurrentAccountName
  FROM TransportVehicle v
  JOIN ReportVehicleWarehouse vw ON vw.TransportVehicleId = v.Id
  JOIN TransportVehicleType t ON t.Id = v.TransportVehicleTypeId
  JOIN TransportVehicleCategory c ON c.Id = v.TransportVehicleCategoryId
  WHERE v.IsDeleted = 0
    AND (VehicleEntryStartDate IS NULL OR v.VehicleEntryDate >= VehicleEntryStartDate)
    AND (VehicleEntryEndDate IS NULL OR v.VehicleEntryDate <= VehicleEntryEndDate)
    AND (VehicleLeaveStartDate IS NULL OR v.VehicleLeaveDate >= VehicleLeaveStartDate)
    AND (VehicleLeaveEndDate IS NULL OR v.VehicleLeaveDate <= VehicleLeaveEndDate)
    AND (Region IS NULL OR FIND_IN_SET(vw.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(vw.Warehouse, Warehouse))
    AND ReportUserWarehouseAllowed(UserID, vw.WarehouseId)
  ORDER BY v.VehicleEntryDate, v.VehiclePlateNumber;
END$$
DELIMITER ;
