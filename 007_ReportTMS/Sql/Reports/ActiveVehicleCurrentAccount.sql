-- Active vehicles per current account (report ActiveVehicleCurrentAccount): active vehicles per
-- home warehouse and today's current account; RecordCount is the number of result rows.
-- (Columns are qualified: an unqualified name such as Region would read the parameter.)
DROP PROCEDURE IF EXISTS ReportView_ActiveVehicleCurrentAccountList;
DELIMITER $$
CREATE PROCEDURE ReportView_ActiveVehicleCurrentAccountList(IN Region text, IN Warehouse text, IN CurrentAccount text, IN UserID int)
BEGIN
  SELECT x.Region, x.Warehouse, x.VehicleCurrentAccount, COUNT(*) AS Count, COUNT(*) OVER () AS RecordCount
  FROM (SELECT vw.Region, vw.Warehouse, ReportVehicleCurrentAccount(v.Id, NOW()) AS VehicleCurrentAccount
        FROM TransportVehicle v JOIN ReportVehicleWarehouse vw ON vw.TransportVehicleId = v.Id
        WHERE v.IsDeleted = 0 AND v.IsActive = 1 AND (v.VehicleLeaveDate IS NULL OR v.VehicleLeaveDate > NOW())
          AND (Region IS NULL OR FIND_IN_SET(vw.Region, Region))
          AND (Warehouse IS NULL OR FIND_IN_SET(vw.Warehouse, Warehouse))
          AND ReportUserWarehouseAllowed(UserID, vw.WarehouseId)) x
  WHERE CurrentAccount IS NULL OR FIND_IN_SET(x.VehicleCurrentAccount, CurrentAccount)
  GROUP BY x.Region, x.Warehouse, x.VehicleCurrentAccount
  ORDER BY x.Region, x.Warehouse, x.VehicleCurrentAccount;
END$$
DELIMITER ;
