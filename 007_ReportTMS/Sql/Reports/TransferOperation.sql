-- Transfers in and out (report TransferOperation): per warehouse, the live orders in the range
-- that leave it (it is their loading warehouse) and that come into it (it is a later point of
-- their route), with the orders' total weight as Amount and leaving per entering orders.
DROP PROCEDURE IF EXISTS ReportView_TransferOperationList;
DELIMITER $$
CREATE PROCEDURE ReportView_TransferOperationList(IN StartDate datetime, IN EndDate datetime, IN Warehouse text, IN Region text,
  IN Customer text, IN UserID int)
BEGIN
  SELECT w.Name AS Warehouse, cu.CustomerName, w.Region, SUM(m.Entered) AS TotalEntered, SUM(m.Leaved) AS TotalLeaved, COUNT(*) AS Total,
         SUM(t.TotalWeight) AS Amount,
         ROUND(IF(SUM(m.Leaved) <= 0, 1, SUM(m.Leaved)) / IF(SUM(m.Entered) <= 0, 1, SUM(m.Entered)), 2) AS AmountforLeavedDivEntered
  FROM (SELECT o.TransportOrderId, o.WarehouseId, 0 AS Entered, 1 AS Leaved FROM ReportOrder o
        WHERE o.TransportOrderDate BETWEEN StartDate AND EndDate
        UNION ALL
        SELECT DISTINCT o.TransportOrderId, rd.TransportDestinationId, 1, 0 FROM ReportOrder o
        JOIN TransportOrder t ON t.Id = o.TransportOrderId
        JOIN TransportRequestDestination rd ON rd.TransportRequestId = t.TransportRequestId AND rd.IsDeleted = 0 AND rd.TransportDestinationId <> o.WarehouseId
        WHERE o.TransportOrderDate BETWEEN StartDate AND EndDate) m
  JOIN ReportWarehouse w ON w.Id = m.WarehouseId
  JOIN TransportOrder t ON t.Id = m.TransportOrderId
  LEFT JOIN Customer cu ON cu.Id = w.CustomerId
  WHERE (Region IS NULL OR FIND_IN_SET(w.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(w.Name, Warehouse))
    AND (Customer IS NULL OR FIND_IN_SET(cu.CustomerName, Customer))
    AND ReportUserWarehouseAllowed(UserID, w.Id)
  GROUP BY w.Id, w.Name, cu.CustomerName, w.Region
  ORDER BY w.Region, w.Name;
END$$
DELIMITER ;
