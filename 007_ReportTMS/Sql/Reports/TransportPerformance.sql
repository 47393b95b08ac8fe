-- Transport performance (report TransportPerformance): from the 1st of EndDate's month to
-- EndDate, a row per loading warehouse and day with orders: the orders, the vehicles that drove
-- them and the warehouse's registered vehicles; ordered by warehouse, then day.
DROP PROCEDURE IF EXISTS ReportView_TransportPerformanceList;
DELIMITER $$
CREATE PROCEDURE ReportView_TransportPerformanceList(IN EndDate datetime, IN Region text, IN Warehouse text, IN Customer text, IN UserID int)
BEGIN
  SELECT o.Region, o.Warehouse, o.CustomerName AS Customer, DATE(o.TransportOrderDate) AS MonthInformationDate,
         DATE(o.TransportOrderDate) AS LastTransportDate,
         (SELECT COUNT(*) FROM ReportVehicleWarehouse vw JOIN TransportVehicle v ON v.Id = vw.TransportVehicleId
          WHERE vw.WarehouseId = o.WarehouseId AND v.IsDeleted = 0 AND v.IsActive = 1
            AND (v.VehicleLeaveDate IS NULL OR v.VehicleLeaveDate > EndDate)) AS TotalRegisteredVehicle,
         COUNT(DISTINCT ov.TransportVehicleId) AS WorkedVehicle, COUNT(DISTINCT o.TransportOrderId) AS TotalOrderCount
  FROM ReportOrder o
  LEFT JOIN TransportOrderVehicle ov ON ov.TransportOrderId = o.TransportOrderId AND ov.IsDeleted = 0
  WHERE o.TransportOrderDate BETWEEN DATE_FORMAT(EndDate, '%Y-%m-01') AND EndDate
    AND (Region IS NULL OR FIND_IN_SET(o.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(o.Warehouse, Warehouse))
    AND (Customer IS NULL OR FIND_IN_SET(o.CustomerName, Customer))
    AND ReportUserWarehouseAllowed(UserID, o.WarehouseId)
  GROUP BY o.Region, o.Warehouse, o.WarehouseId, o.CustomerName, DATE(o.TransportOrderDate)
  ORDER BY o.Warehouse, MonthInformationDate;
END$$
DELIMITER ;
