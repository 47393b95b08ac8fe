-- Active vehicle counts (report ActiveVehicle): vehicles in service during the range (entered by
-- its end, not left before its start), per home warehouse, type and category, for the
-- warehouses the user may see. Multi-select filters are comma lists of names, NULL for all.
DROP PROCEDURE IF EXISTS ReportView_ActiveVehicleList;
DELIMITER $$
CREATE PROCEDURE ReportView_ActiveVehicleList(IN StartDate datetime, IN EndDate datetime, IN Region text, IN Warehouse text,
  IN VehicleType text, IN VehicleCategory text, IN UserID int)
BEGIN
  SELECT vw.Region, vw.Warehouse, c.CategoryDescription AS VehicleCategory, t.VehicleTypeDescription AS VehicleType, COUNT(*) AS Count
  FROM TransportVehicle v
  JOIN ReportVehicleWarehouse vw ON vw.TransportVehicleId = v.Id
  JOIN TransportVehicleType t ON t.Id = v.TransportVehicleTypeId
  JOIN TransportVehicleCategory c ON c.Id = v.TransportVehicleCategoryId
  WHERE v.IsDeleted = 0 AND v.IsActive = 1
    AND (v.VehicleEntryDate IS NULL OR v.VehicleEntryDate <= EndDate)
    AND (v.VehicleLeaveDate IS NULL OR v.VehicleLeaveDate >= StartDate)
    AND (Region IS NULL OR FIND_IN_SET(vw.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(vw.Warehouse, Warehouse))
    AND (VehicleType IS NULL OR FIND_IN_SET(t.VehicleTypeDescription, VehicleType))
    AND (VehicleCategory IS NULL OR FIND_IN_SET(c.CategoryDescription, VehicleCategory))
    AND ReportUserWarehouseAllowed(UserID, vw.WarehouseId)
  GROUP BY vw.Region, vw.Warehouse, c.CategoryDescription, t.VehicleTypeDescription
  ORDER BY vw.Region, vw.Warehouse, c.CategoryDescription, t.VehicleTypeDescription;
END$$
DELIMITER ;
