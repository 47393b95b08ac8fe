-- Monthly km difference (report TransportOrderKMDifference): per month of the waybill, loading
-- warehouse and customer, the km driven (return - leave) less the planned km, the round trip to
-- the route's farthest store (as the Waybill report's ExtraKM, without its floor at 0).
DROP PROCEDURE IF EXISTS ReportView_TransportOrderKMDifferenceList;
DELIMITER $$
CREATE PROCEDURE ReportView_TransportOrderKMDifferenceList(IN StartYear int, IN EndYear int, IN Region text, IN Warehouse text,
  IN Customer text, IN UserID int)
BEGIN
  SELECT CAST(DATE_FORMAT(w.WaybillDate, '%Y-%m-01') AS DATE) AS Date, w.Region, w.Warehouse, w.CustomerName,
         CAST(SUM(IFNULL(w.DifferenceKM, 0) - 2 * w.FurthestKM) AS SIGNED) AS MonthlyTotalKMDifference
  FROM ReportWaybill w
  WHERE YEAR(w.WaybillDate) BETWEEN StartYear AND EndYear
    AND (Region IS NULL OR FIND_IN_SET(w.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(w.Warehouse, Warehouse))
    AND (Customer IS NULL OR FIND_IN_SET(w.CustomerName, Customer))
    AND ReportUserWarehouseAllowed(UserID, w.WarehouseId)
  GROUP BY CAST(DATE_FORMAT(w.WaybillDate, '%Y-%m-01') AS DATE), w.Region, w.Warehouse, w.CustomerName
  ORDER BY Date, w.Region, w.Warehouse, w.CustomerName;
END$$
DELIMITER ;
