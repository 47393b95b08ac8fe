-- Fuel unit prices (report FuelUnitPrice): the prices recorded for the warehouses in the range,
-- with the warehouse's city.
DROP PROCEDURE IF EXISTS ReportView_FuelUnitPriceList;
DELIMITER $$
CREATE PROCEDURE ReportView_FuelUnitPriceList(IN StartDate datetime, IN EndDate datetime, IN City text, IN Warehouse text, IN UserID int)
BEGIN
  SELECT p.PriceDate, ci.CityName AS City, w.Name AS Warehouse, p.UnitPrice
  FROM FuelUnitPrice p
  JOIN ReportWarehouse w ON w.Id = p.TransportDestinationId
  JOIN City ci ON ci.Id = w.CityId
  WHERE p.IsDeleted = 0 AND p.PriceDate BETWEEN StartDate AND EndDate
    AND (City IS NULL OR FIND_IN_SET(ci.CityName, City))
    AND (Warehouse IS NULL OR FIND_IN_SET(w.Name, Warehouse))
    AND ReportUserWarehouseAllowed(UserID, w.Id)
  ORDER BY p.PriceDate, w.Name;
END$$
DELIMITER ;
