-- The option lists of the report filters (DatabaseHelper.GetFilter): Value and Display rows of a
-- source for a user. Multi-selects post the Display names back. Idempotent.
DROP PROCEDURE IF EXISTS ReportFilter_List;
DROP PROCEDURE IF EXISTS ReportFilter_StoresByWarehouseName;
DELIMITER $$
CREATE PROCEDURE ReportFilter_List(IN Source varchar(100), IN UserID int)
BEGIN
  IF Source = 'Regions' THEN
    SELECT DISTINCT w.Region AS Value, w.Region AS Display FROM ReportWarehouse w
    WHERE w.Region IS NOT NULL AND ReportUserWarehouseAllowed(UserID, w.Id) ORDER BY Display;
  ELSEIF Source = 'Warehouse' THEN
    SELECT w.Region AS Value, w.Name AS Display FROM ReportWarehouse w
    WHERE ReportUserWarehouseAllowed(UserID, w.Id) ORDER BY Display;
  ELSEIF Source = 'WarehouseByCostumer' THEN
    SELECT c.CustomerName AS Value, w.Name AS Display FROM ReportWarehouse w JOIN Customer c ON c.Id = w.CustomerId
    WHERE ReportUserWarehouseAllowed(UserID, w.Id) ORDER BY Display;
  ELSEIF Source = 'WarehouseByCity' THEN
    SELECT c.CityName AS Value, w.Name AS Display FROM ReportWarehouse w JOIN City c ON c.Id = w.CityId
    WHERE ReportUserWarehouseAllowed(UserID, w.Id) ORDER BY Display;
  ELSEIF Source = 'Vehicle' THEN
    SELECT v.VehiclePlateNumber AS Value, v.VehiclePlateNumber AS Display FROM TransportVehicle v JOIN ReportVehicleWarehouse vw ON vw.TransportVehicleId = v.Id
    WHERE v.IsDeleted = 0 AND ReportUserWarehouseAllowed(UserID, vw.WarehouseId) ORDER BY Display;
  ELSEIF Source IN ('VehicleWithAllWarehouses', 'VehicleWithAllAuthorizedWarehoues') THEN
    SELECT DISTINCT v.VehiclePlateNumber AS Value, v.VehiclePlateNumber AS Display FROM TransportVehicle v
    JOIN TransportVehicleDestination vd ON vd.TransportVehicleId = v.Id JOIN ReportWarehouse w ON w.Id = vd.TransportDestinationId
    WHERE v.IsDeleted = 0 AND ReportUserWarehouseAllowed(UserID, w.Id) ORDER BY Display;
  ELSEIF Source = 'VehicleType' THEN
    SELECT t.VehicleTypeDescription AS Value, t.VehicleTypeDescription AS Display FROM TransportVehicleType t
    WHERE t.IsDeleted = 0 ORDER BY Display;
  ELSEIF Source = 'VehicleCategory' THEN
    SELECT c.CategoryDescription AS Value, c.CategoryDescription AS Display FROM TransportVehicleCategory c
    WHERE c.IsDeleted = 0 ORDER BY Display;
  ELSEIF Source = 'VehicleStatus' THEN
    SELECT s.TransportVehicleStatusName AS Value, s.TransportVehicleStatusName AS Display FROM TransportVehicleStatus s
    WHERE s.IsDeleted = 0 AND s.IsWorking = 0 ORDER BY Display;
  ELSEIF Source = 'VehicleCurrentAccount' THEN
    SELECT DISTINCT a.Name AS Value, a.Name AS Display FROM CurrentAccount a JOIN TransportVehicleCurrentAccount va ON va.CurrentAccountId = a.Id
    WHERE a.IsDeleted = 0 ORDER BY Display;
  ELSEIF Source = 'Customers' THEN
    SELECT DISTINCT c.CustomerName AS Value, c.CustomerName AS Display FROM Customer c JOIN ReportWarehouse w ON w.CustomerId = c.Id
    WHERE c.IsDeleted = 0 AND ReportUserWarehouseAllowed(UserID, w.Id) ORDER BY Display;
  ELSEIF Source = 'Cities' THEN
    SELECT DISTINCT c.CityName AS Value, c.CityName AS Display FROM City c JOIN ReportWarehouse w ON w.CityId = c.Id
    WHERE ReportUserWarehouseAllowed(UserID, w.Id) ORDER BY Display;
  ELSEIF Source = 'ExpenseType' THEN
    SELECT e.ExpenseTypeName AS Value, e.ExpenseTypeName AS Display FROM ExpenseType e
    WHERE e.IsDeleted = 0 ORDER BY Display;
  ELSEIF Source = 'ExpenseCategory' THEN
    SELECT 'Milestone' AS Value, 'Milestone' AS Display FROM DUAL WHERE EXISTS (SELECT 1 FROM ExpenseType WHERE IsAddedToMilestone = 1 AND IsDeleted = 0)
    UNION ALL SELECT 'Settlement', 'Settlement' FROM DUAL WHERE EXISTS (SELECT 1 FROM ExpenseType WHERE IsAddedToSettlement = 1 AND IsDeleted = 0)
    UNION ALL SELECT 'OwnedCost', 'OwnedCost' FROM DUAL WHERE EXISTS (SELECT 1 FROM ExpenseType WHERE IsAddedToOwnedCost = 1 AND IsDeleted = 0);
  ELSE
    SELECT NULL AS Value, NULL AS Display FROM DUAL WHERE 1 = 0;
  END IF;
END$$

-- The stores (destinations of a store type) under the named warehouse.
CREATE PROCEDURE ReportFilter_StoresByWarehouseName(IN WarehouseName varchar(400), IN UserID int)
BEGIN
  SELECT s.DestinationName AS Value, s.DestinationName AS Display, UserID AS UserId
  FROM TransportDestination s JOIN TransportDestinationType t ON t.Id = s.TransportDestinationTypeId
  JOIN ReportWarehouse w ON w.Id = s.ParentTransportDestinationId
  WHERE t.IsStore = 1 AND s.IsDeleted = 0 AND w.Name = WarehouseName AND ReportUserWarehouseAllowed(UserID, w.Id)
  ORDER BY Display;
END$$
DELIMITER ;
