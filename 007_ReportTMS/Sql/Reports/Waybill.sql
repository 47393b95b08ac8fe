-- Waybills (report Waybill): the rows of the view ReportWaybill (05_ReportViews.sql) in the range.
DROP PROCEDURE IF EXISTS ReportInfo_WaybillReportList;
DROP PROCEDURE IF EXISTS ReportView_WaybillReportList;
DELIMITER $$
-- The number of waybills the list shows.
CREATE PROCEDURE ReportInfo_WaybillReportList(IN StartDate datetime, IN EndDate datetime, IN Region text, IN Warehouse text,
  IN VehiclePlate text, IN UserID int)
BEGIN
  SELECT COUNT(*) FROM ReportWaybill w
  WHERE w.WaybillTime BETWEEN StartDate AND EndDate
    AND (Region IS NULL OR FIND_IN_SET(w.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(w.Warehouse, Warehouse))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(w.VehiclePlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, w.WarehouseId);
END$$

-- The waybills, a page of them when PageSize is given.
CREATE PROCEDURE ReportView_WaybillReportList(IN StartDate datetime, IN EndDate datetime, IN Region text, IN Warehouse text,
  IN VehiclePlate text, IN UserID int, IN PageSize int, IN PageNumber int)
BEGIN
  DECLARE skipRows int DEFAULT IF(PageSize IS NULL, 0, (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * PageSize);
  DECLARE takeRows int DEFAULT IFNULL(PageSize, 2147483647);
  SELECT w.WaybillDate, w.WaybillTime, w.WaybillStatus, w.TransportOrderNumber, w.WaybillNumber, w.WaybillTypeName, w.VehiclePlateNumber,
         w.TransportVehicleType, w.VehicleOwnership, w.ServiceCode, w.VehicleLeaveKM, w.VehicleReturnKM, w.DifferenceKM, w.Region,
         w.Warehouse, w.TransferType, w.Stores, w.ExtraKM, w.FurthestKM, w.DriverName, w.StationCount
  FROM ReportWaybill w
  WHERE w.WaybillTime BETWEEN StartDate AND EndDate
    AND (Region IS NULL OR FIND_IN_SET(w.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(w.Warehouse, Warehouse))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(w.VehiclePlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, w.WarehouseId)
  ORDER BY w.WaybillTime, w.WaybillId
  LIMIT skipRows, takeRows;
END$$
DELIMITER ;
