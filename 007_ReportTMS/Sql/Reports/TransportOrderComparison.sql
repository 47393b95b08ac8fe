-- Yearly order comparison (report TransportOrderComparison): live orders per month, loading
-- warehouse and customer, from StartYear to EndYear.
DROP PROCEDURE IF EXISTS ReportView_TransportOrderComparisonList;
DELIMITER $$
CREATE PROCEDURE ReportView_TransportOrderComparisonList(IN StartYear int, IN EndYear int, IN Region text, IN Warehouse text,
  IN Customer text, IN UserID int)
BEGIN
  SELECT CAST(DATE_FORMAT(o.TransportOrderDate, '%Y-%m-01') AS DATE) AS Date, o.Region, o.CustomerName, o.Warehouse,
         COUNT(*) AS MonthlyTransportOrderCount, CAST(COUNT(*) AS DOUBLE) AS TransportOrder
  FROM ReportOrder o
  WHERE YEAR(o.TransportOrderDate) BETWEEN StartYear AND EndYear
    AND (Region IS NULL OR FIND_IN_SET(o.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(o.Warehouse, Warehouse))
    AND (Customer IS NULL OR FIND_IN_SET(o.CustomerName, Customer))
    AND ReportUserWarehouseAllowed(UserID, o.WarehouseId)
  GROUP BY CAST(DATE_FORMAT(o.TransportOrderDate, '%Y-%m-01') AS DATE), o.Region, o.CustomerName, o.Warehouse
  ORDER BY Date, o.Region, o.Warehouse, o.CustomerName;
END$$
DELIMITER ;
