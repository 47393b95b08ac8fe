-- Which warehouses a user may see in the reports: every warehouse when the user has no
-- authorized destinations, else only those; and, when the user has responsible warehouses, only
-- those among them. Idempotent.
DROP FUNCTION IF EXISTS ReportUserWarehouseAllowed;
DELIMITER $$
CREATE FUNCTION ReportUserWarehouseAllowed(UserID int, WarehouseId int) RETURNS tinyint
READS SQL DATA
BEGIN
  RETURN (NOT EXISTS (SELECT 1 FROM User_AuthorizedTransportDestination_Mapping a WHERE a.User_Id = UserID)
          OR EXISTS (SELECT 1 FROM User_AuthorizedTransportDestination_Mapping a WHERE a.User_Id = UserID AND a.TransportDestination_Id = WarehouseId))
     AND (NOT EXISTS (SELECT 1 FROM User_ResponsableWarehouse_Mapping r WHERE r.User_Id = UserID)
          OR EXISTS (SELECT 1 FROM User_ResponsableWarehouse_Mapping r WHERE r.User_Id = UserID AND r.TransportDestination_Id = WarehouseId));
END$$
DELIMITER ;

-- The warehouses (destinations of a warehouse type), each with its first region, as the reports
-- group them.
CREATE OR REPLACE VIEW ReportWarehouse AS
SELECT d.Id, d.DestinationName AS Name, d.CustomerId, d.CityId, rg.Id AS RegionId, rg.Name AS Region
FROM TransportDestination d JOIN TransportDestinationType t ON t.Id = d.TransportDestinationTypeId
LEFT JOIN Region rg ON rg.Id = (SELECT MIN(m.Region_Id) FROM TransportDestinationRegionMapping m JOIN Region r ON r.Id = m.Region_Id
                                WHERE m.TransportDestination_Id = d.Id AND r.IsDeleted = 0)
WHERE t.IsWarehouse = 1 AND d.IsDeleted = 0;

-- Each vehicle's registered (home) warehouse.
CREATE OR REPLACE VIEW ReportVehicleWarehouse AS
SELECT vd.TransportVehicleId, w.Id AS WarehouseId, w.Name AS Warehouse, w.Region
FROM TransportVehicleDestination vd JOIN ReportWarehouse w ON w.Id = vd.TransportDestinationId
WHERE vd.IsRegisteredWarehouse = 1;

-- A vehicle's current account on a day: the latest assignment in effect then.
DROP FUNCTION IF EXISTS ReportVehicleCurrentAccount;
DELIMITER $$
CREATE FUNCTION ReportVehicleCurrentAccount(VehicleId int, OnDate datetime) RETURNS varchar(400)
READS SQL DATA
BEGIN
  RETURN (SELECT a.Name FROM TransportVehicleCurrentAccount va JOIN CurrentAccount a ON a.Id = va.CurrentAccountId
          WHERE va.TransportVehicleId = VehicleId AND va.EffectiveDate <= OnDate ORDER BY va.EffectiveDate DESC, va.Id DESC LIMIT 1);
END$$
DELIMITER ;

-- Each live order (not deleted, not cancelled) with its loading warehouse (the first warehouse
-- of its request's route) and that warehouse's customer.
CREATE OR REPLACE VIEW ReportOrder AS
SELECT o.Id AS TransportOrderId, o.TransportOrderNumber, o.TransportOrderDate, o.ServiceCode, o.TransferTypeId, o.TransportOrderStatusId,
       w.Id AS WarehouseId, w.Name AS Warehouse, w.Region, w.RegionId, c.Id AS CustomerId, c.CustomerName
FROM TransportOrder o
JOIN TransportOrderStatus st ON st.Id = o.TransportOrderStatusId AND st.IsCancelled = 0
JOIN TransportRequestDestination rd ON rd.Id = (
  SELECT rd2.Id FROM TransportRequestDestination rd2 JOIN ReportWarehouse w2 ON w2.Id = rd2.TransportDestinationId
  WHERE rd2.TransportRequestId = o.TransportRequestId AND rd2.IsDeleted = 0
  ORDER BY rd2.TransportationRouteSequence, rd2.Id LIMIT 1)
JOIN ReportWarehouse w ON w.Id = rd.TransportDestinationId
LEFT JOIN Customer c ON c.Id = w.CustomerId
WHERE o.IsDeleted = 0;

-- The stores an order vehicle's route visits, with the distance from the order's warehouse.
CREATE OR REPLACE VIEW ReportRouteStore AS
SELECT r.TransportOrderVehicleId, ro.WarehouseId, s.Id AS StoreId, s.DestinationName AS Store,
       (SELECT MAX(dd.DistanceAmount) FROM TransportDestinationDistance dd
        WHERE dd.BeginTransportDestinationId = ro.WarehouseId AND dd.EndTransportDestinationId = s.Id) AS Distance
FROM TransportOrderVehicleRoute r
JOIN ReportOrder ro ON ro.TransportOrderId = r.TransportOrderId
JOIN TransportRequestDestination rd ON rd.Id = r.TransportRequestDestinationId
JOIN TransportDestination s ON s.Id = rd.TransportDestinationId
JOIN TransportDestinationType t ON t.Id = s.TransportDestinationTypeId AND t.IsStore = 1
WHERE r.IsDeleted = 0;
