-- ReportTMS's own tables on the CaldeTec database: the reports (Name = the report key the
-- controllers check) and which user roles may open each. Idempotent.
CREATE TABLE IF NOT EXISTS Report (
  Id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Name varchar(200) NOT NULL,
  Active tinyint(1) NOT NULL DEFAULT 1,
  UNIQUE KEY UX_Report_Name (Name)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS ReportRoleMapping (
  Report_Id int NOT NULL,
  UserRole_Id int NOT NULL,
  PRIMARY KEY (Report_Id, UserRole_Id)
) DEFAULT CHARSET=utf8mb4;

INSERT IGNORE INTO Report (Name, Active) VALUES
  ('NonWorking', 1), ('TransportVehicleAdvancePayment', 1), ('Settlement', 1), ('TransportOrderComparison', 1),
  ('TransportOrderKMDifference', 1), ('Waybill', 1), ('ActiveVehicle', 1), ('VehicleClearance', 1),
  ('ActiveVehicleCurrentAccount', 1), ('FuelUnitPrice', 1), ('VehicleEntryLeave', 1), ('TransferOperation', 1),
  ('FuelConsumptionRate', 1), ('ClearanceResult', 1), ('TransportPerformance', 1), ('TransportOrderExpensesReport', 1),
  ('NonWorkingFuelPurchase', 1);
