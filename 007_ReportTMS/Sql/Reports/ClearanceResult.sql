-- Clearance result (report ClearanceResult): per customer clearance, its income against the cost
-- of the warehouse in that period, the vehicle clearances overlapping it and the fuel bought by
-- the warehouse's vehicles. Rates are percentages of the income: the cost (distribution) and
-- what remains (result); last year's result is that of the same customer and warehouse's period
-- starting a year earlier, and of its whole previous year.
CREATE OR REPLACE VIEW ReportCustomerClearanceResult AS
SELECT cc.Id, cc.CustomerId, cc.WarehouseId, cc.ClearanceFromDate, cc.ClearanceToDate, cc.TotalTransferCount, cc.TotalClearanceAmount AS TotalIncome,
       IFNULL((SELECT SUM(x.TotalClearanceAmount) FROM ReportClearanceBalance x
               WHERE x.WarehouseId = cc.WarehouseId AND x.FromDate <= cc.ClearanceToDate AND x.ToDate >= cc.ClearanceFromDate), 0) AS TotalClearanceAmount,
       IFNULL((SELECT SUM(x.TotalActualKM) FROM ReportClearanceBalance x
               WHERE x.WarehouseId = cc.WarehouseId AND x.FromDate <= cc.ClearanceToDate AND x.ToDate >= cc.ClearanceFromDate), 0) AS TotalActualKM,
       IFNULL((SELECT SUM(x.TotalExtraKM) FROM ReportClearanceBalance x
               WHERE x.WarehouseId = cc.WarehouseId AND x.FromDate <= cc.ClearanceToDate AND x.ToDate >= cc.ClearanceFromDate), 0) AS TotalExtraKM,
       IFNULL((SELECT SUM(f.TotalAmount) FROM FuelPurchase f JOIN ReportVehicleWarehouse vw ON vw.TransportVehicleId = f.TransportVehicleId
               WHERE vw.WarehouseId = cc.WarehouseId AND f.IsDeleted = 0
                 AND f.TransactionDate >= cc.ClearanceFromDate AND f.TransactionDate < cc.ClearanceToDate + INTERVAL 1 DAY), 0) AS TotalFuelPurchased
FROM CustomerClearance cc
WHERE cc.IsDeleted = 0;

DROP PROCEDURE IF EXISTS ReportView_ClearanceResultList;
DELIMITER $$
CREATE PROCEDURE ReportView_ClearanceResultList(IN StartDate datetime, IN EndDate datetime, IN Customer text, IN Warehouse text,
  IN Region text, IN UserID int)
BEGIN
  SELECT r.ClearanceFromDate, r.ClearanceToDate, cu.CustomerName AS Customer, w.Name AS Warehouse, r.TotalFuelPurchased, r.TotalClearanceAmount,
         r.TotalFuelPurchased + r.TotalClearanceAmount AS TotalCost, r.TotalIncome,
         r.TotalIncome - r.TotalFuelPurchased - r.TotalClearanceAmount AS Revenue,
         IFNULL(ROUND((r.TotalFuelPurchased + r.TotalClearanceAmount) * 100 / NULLIF(r.TotalIncome, 0), 2), 0) AS DistributionRate,
         ROUND((r.TotalIncome - r.TotalFuelPurchased - r.TotalClearanceAmount) * 100 / NULLIF(r.TotalIncome, 0), 2) AS ResultReturnRate,
         (SELECT ROUND((l.TotalIncome - l.TotalFuelPurchased - l.TotalClearanceAmount) * 100 / NULLIF(l.TotalIncome, 0), 2)
          FROM ReportCustomerClearanceResult l
          WHERE l.CustomerId = r.CustomerId AND l.WarehouseId = r.WarehouseId AND l.ClearanceFromDate = r.ClearanceFromDate - INTERVAL 1 YEAR
          ORDER BY l.Id DESC LIMIT 1) AS LastYearResultReturnRate,
         (SELECT ROUND(SUM(l.TotalIncome - l.TotalFuelPurchased - l.TotalClearanceAmount) * 100 / NULLIF(SUM(l.TotalIncome), 0), 2)
          FROM ReportCustomerClearanceResult l
          WHERE l.CustomerId = r.CustomerId AND l.WarehouseId = r.WarehouseId AND YEAR(l.ClearanceFromDate) = YEAR(StartDate) - 1) AS LastYearTotalRate,
         r.TotalActualKM, r.TotalExtraKM, r.TotalTransferCount
  FROM ReportCustomerClearanceResult r
  JOIN ReportWarehouse w ON w.Id = r.WarehouseId
  JOIN Customer cu ON cu.Id = r.CustomerId
  WHERE r.ClearanceFromDate <= EndDate AND r.ClearanceToDate >= StartDate
    AND (Customer IS NULL OR FIND_IN_SET(cu.CustomerName, Customer))
    AND (Warehouse IS NULL OR FIND_IN_SET(w.Name, Warehouse))
    AND (Region IS NULL OR FIND_IN_SET(w.Region, Region))
    AND ReportUserWarehouseAllowed(UserID, w.Id)
  ORDER BY r.ClearanceFromDate, cu.CustomerName, w.Name;
END$$
DELIMITER ;
